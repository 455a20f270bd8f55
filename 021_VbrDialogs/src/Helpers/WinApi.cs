using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace VbrDialogs.Helpers
{
    /// <summary>
    /// Installed MSI products through msi.dll.
    /// </summary>
    static class WinApi
    {
        const int ERROR_SUCCESS = 0;
        const int ERROR_MORE_DATA = 234;

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiEnumRelatedProducts(string lpUpgradeCode, int dwReserved, int iProductIndex, StringBuilder lpProductBuf);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiGetProductInfo(string product, string property, StringBuilder valueBuf, ref int len);

        /// <summary>
        /// Product codes of the installed products with the given upgrade code.
        /// </summary>
        public static ArrayList EnumRelatedProducts(string upgradeCode)
        {
            ArrayList products = new ArrayList();
            // 39 characters: a 38-character braced GUID plus the terminator.
            StringBuilder product = new StringBuilder(39);
            // The loop stops at the first nonzero result, whether that is the end of the list or
            // an error, so an error midway returns the products found so far.
            for (int i = 0; ERROR_SUCCESS == MsiEnumRelatedProducts(upgradeCode, 0, i, product); i++)
            {
                products.Add(product.ToString());
            }
            return products;
        }

        public static string GetProductInfo(string product, string property)
        {
            int len = 256;
            StringBuilder value = new StringBuilder(len);
            // len counts characters. On ERROR_MORE_DATA it returns the needed length without the
            // terminator, so the retry adds one.
            int res = MsiGetProductInfo(product, property, value, ref len);
            if (ERROR_MORE_DATA == res)
            {
                value = new StringBuilder(++len);
                res = MsiGetProductInfo(product, property, value, ref len);
            }
            // Any failure gives an empty string, never null.
            return ERROR_SUCCESS == res ? value.ToString() : string.Empty;
        }
    }
}
