/*
 * Declares the COM interface of a Windows Script Host shell link, with only the properties and the
 * Save method that Shortcut.Create uses. TypeIdentifier marks it as an embedded interop type
 * matched by its Guid. Each DispId fixes which member of the COM object a call is dispatched to.
 */
namespace IWshRuntimeLibrary
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, DefaultMember("FullName"), Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    public interface IWshShortcut
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3e8)]
        string Arguments { get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3e9)]
        string Description { get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3eb)]
        string IconLocation { get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3ed)]
        string TargetPath { get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3ef)]
        string WorkingDirectory { get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Writes the link to disk; the property values set before this call are only held on the
        /// object until then.
        /// </summary>
        [DispId(0x7d1)]
        void Save();
    }
}
