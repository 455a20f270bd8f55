// Stand-in for the licence COM library RentaBexLib (RentaBexManager and its store). It holds no
// licence and never grants one: GetLicenseForProduct finds none for any product, so every licence
// check refuses. Compiled into the assembly that declares the IRentaBex* interfaces (019).
namespace RentaBexLib
{
    public interface RentaBexStore : IRentaBexStore
    {
    }

    public interface RentaBex : IRentaBex
    {
    }

    public class RentaBexManager : IRentaBexManager
    {
        public RentaBexStore OpenFromRegistry(bool i_ForCurrentUser, string i_KeyName, string i_ValueName)
        {
            return new Store();
        }

        private class Store : RentaBexStore
        {
            public RentaBex GetLicenseForProduct(string i_ProductName)
            {
                return null;
            }
        }
    }
}
