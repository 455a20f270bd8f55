/*
 * Declares the COM license interfaces as a chain of calls. The manager opens a store from a
 * registry key and value, the store returns the license for a named product, and the license
 * yields a string property by name. VbrShortcutOperation calls them in that order, with strings
 * marshalled as BSTRs.
 */
namespace RentaBexLib
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("A9D80C30-CD75-4EF2-B73E-DD6A50565A29"), TypeIdentifier]
    public interface IRentaBex
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(2)]
        string GetPropertyStr([In, MarshalAs(UnmanagedType.BStr)] string i_Name);

    }

    [ComImport, Guid("9637024E-5028-4A41-8C14-E95B372CA51D"), TypeIdentifier]
    public interface IRentaBexManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        RentaBexStore OpenFromRegistry([In] bool i_ForCurrentUser, [In, MarshalAs(UnmanagedType.BStr)] string i_KeyName, [In, MarshalAs(UnmanagedType.BStr)] string i_ValueName);
    }

    [ComImport, Guid("EDF04440-BDF9-430F-BC52-6F8E1EFF7071"), TypeIdentifier]
    public interface IRentaBexStore
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        RentaBex GetLicenseForProduct([In, MarshalAs(UnmanagedType.BStr)] string i_ProductName);
    }
}
