using System.Reflection;
using Cyleno.Backup.Core;

namespace Cyleno.EndPoint.Common
{
    public static class CEpProductHelper
    {
        public const string ProductAlias = "EndPoint";

        /// <summary>Makes the endpoint product, in the version of the running program, the current product.</summary>
        public static void InitProduct()
        {
            Assembly program = Assembly.GetEntryAssembly() ?? typeof(CEpProductHelper).Assembly;
            SProduct.Init(ProductAlias, program.GetName().Version);
        }
    }
}
