using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace Cyleno.EndPoint.DriverSetup
{
   /// <summary>
   /// Creates and removes root-enumerated devices through SetupAPI. Methods return Win32 error
   /// codes, with 0 for success, instead of throwing.
   /// </summary>
   public class DriverInstaller
   {
      private const int SPDRP_HARDWAREID = 1;

      private const int SPDIT_COMPATDRIVER = 2;

      /// <summary>
      /// Creates a device node with the given hardware ID, then installs the INF driver on it. On
      /// any failure the device and its OEM packages are removed again, and the first error code is
      /// returned.
      /// </summary>
      public uint Install(string inf, string hwid)
      {
         uint error = CheckParams(inf);
         if (0 == error)
         {
            // INF file doesn't contain class name, so retrieve it
            StringBuilder className = new StringBuilder(MAX_CLASS_NAME_LEN);
            Guid classGuid = new Guid();
            if (SetupDiGetINFClass(inf, ref classGuid, className, MAX_CLASS_NAME_LEN, 0))
            {
               IntPtr deviceInfoSet = SetupDiCreateDeviceInfoList(ref classGuid, IntPtr.Zero);
               SP_DEVINFO_DATA deviceInfoData = new SP_DEVINFO_DATA();
               deviceInfoData.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
               // DICD_GENERATE_ID lets SetupAPI pick a unique instance ID under the class name, so
               // repeated installs do not clash.
               if (SetupDiCreateDeviceInfo(deviceInfoSet, className.ToString(), ref classGuid, null, IntPtr.Zero, DICD_GENERATE_ID, ref deviceInfoData))
               {
                  // Add device instance's HWID as a required device property
                  if (SetupDiSetDeviceRegistryProperty(deviceInfoSet, ref deviceInfoData, SPDRP_HARDWAREID, hwid + "\0", hwid.Length + 2))
                  {
                     // The device must be registered before UpdateDriverForPlugAndPlayDevices can
                     // find it by hardware ID.
                     if (SetupDiCallClassInstaller(DIF_REGISTERDEVICE, deviceInfoSet, ref deviceInfoData))
                     {
                        // FORCE installs this INF even if a driver ranked better is already on the
                        // device.
                        int InstallFlags = INSTALLFLAG_FORCE;
                        bool rebootRequired = false;
                        if (!UpdateDriverForPlugAndPlayDevices(IntPtr.Zero, hwid, inf, InstallFlags, out rebootRequired))
                        {
                           error = (uint)Marshal.GetLastWin32Error();
                        }
                     }
                     else
                     {
                        error = (uint)Marshal.GetLastWin32Error();
                        SetupDiDestroyDeviceInfoList(deviceInfoSet);
                     }
                  }
                  else
                  {
                     error = (uint)Marshal.GetLastWin32Error();
                     SetupDiDestroyDeviceInfoList(deviceInfoSet);
                  }
               }
               else
               {
                  error = (uint)Marshal.GetLastWin32Error();
               }
            }
            else
            {
               error = (uint)Marshal.GetLastWin32Error();
            }

            if (0 != error)
            {
               int count;
               bool reboot;

               // Rollback of a partial install. Its own result is ignored so that the caller sees
               // the original error.
               Uninstall(hwid, out count, out reboot);
            }
         }

         return error;
      }

      /// <summary>
      /// Removes every present device that matches hwid, then uninstalls each OEM INF found on
      /// them. count and reboot are set only when enumeration returned 0. The INF removal still
      /// runs after an enumeration error. If several INF removals fail, the last error is returned.
      /// </summary>
      public uint Uninstall(string hwid, out int count, out bool reboot)
      {
         uint error = 0;
         reboot = false;
         count = 0;

         GenericContext context;
         context.Count = 0;
         context.Reboot = false;
         context.OemFiles = new List<string>();

         error = EnumerateDevices(hwid, ref context);
         if (0 == error)
         {
            count = context.Count;
            reboot = context.Reboot;
         }

         // Devices are removed before their packages, because SetupUninstallOEMInf without flags
         // refuses an INF that a present device still uses.
         foreach (string oemFile in context.OemFiles)
         {
            if (!SetupUninstallOEMInf(oemFile, 0, IntPtr.Zero))
            {
               error = (uint)Marshal.GetLastWin32Error();
            }
         }

         return error;
      }

      /// <summary>
      /// Returns 0 when the path fits and the file exists. A path over 260 characters gives
      /// ERROR_BUFFER_OVERFLOW (111), and a missing file gives ERROR_FILE_NOT_FOUND (2).
      /// </summary>
      private uint CheckParams(string inf)
      {
         uint error = 0;
         if (inf.Length <= MAX_PATH)
         {
            if (!File.Exists(inf))
            {
               error = ERROR_FILE_NOT_FOUND;
            }
         }
         else
         {
            error = ERROR_BUFFER_OVERFLOW;
         }
         return error;
      }

      /// <summary>
      /// Scans all present devices of all classes and removes each one whose hardware ID list holds
      /// hwid. error is overwritten for each match, so the returned value reflects the last matched
      /// device.
      /// </summary>
      private uint EnumerateDevices(string hwid, ref GenericContext context)
      {
         uint error = 0;
         Guid nullGuid = Guid.Empty;
         
         // To get the list of all devices present in the system, DIGCF_PRESENT must be included in the Flags parameter.
         int flags = DIGCF_ALLCLASSES | DIGCF_PRESENT;
         // A null GUID together with DIGCF_ALLCLASSES means no class filter. Without
         // DIGCF_PRESENT, devices that are not present would be included as well.
         IntPtr devs = SetupDiGetClassDevsEx(ref nullGuid, null, IntPtr.Zero, flags, IntPtr.Zero, null, IntPtr.Zero);
         
         SP_DEVINFO_LIST_DETAIL_DATA devInfoListDetaildData = new SP_DEVINFO_LIST_DETAIL_DATA();
         devInfoListDetaildData.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_LIST_DETAIL_DATA));
         if (SetupDiGetDeviceInfoListDetail(devs, ref devInfoListDetaildData))
         {
            SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
            devInfoData.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
            // SetupDiEnumDeviceInfo returns false past the last index, which ends the loop.
            for (int dataIndex = 0; SetupDiEnumDeviceInfo(devs, dataIndex, ref devInfoData); ++dataIndex)
            {
               StringBuilder devName = new StringBuilder(MAX_DEVICE_ID_LEN);
               CM_Get_Device_ID_Ex(devInfoData.DevInst, devName, MAX_DEVICE_ID_LEN, 0, devInfoListDetaildData.RemoteMachineHandle);
               // SPDRP_HARDWAREID - Return a list of hardware ID strings for the device, including the instance IDs of the device's children.
               // Device object (DO) must have a Plug and Play (PnP) hardware ID.
               string[] hwidArray = GetDevMultiSz(devs, ref devInfoData, SPDRP_HARDWAREID);
               bool matchFound = false;
               if (hwidArray != null)
               {
                  foreach (string currentHwid in hwidArray)
                  {
                     // The comparison ignores case, so "root\cylenovirtualvolume" also matches.
                     if (0 == string.Compare(currentHwid, hwid, true))
                     {
                        matchFound = true;
                        break;
                     }
                  }
               }

               if (matchFound)
               {
                  // Get Oem file
                  error = FillResultContext(devs, ref devInfoData, ref context);
               }
            }

            if ((IntPtr)(-1) != devs)
            {
               SetupDiDestroyDeviceInfoList(devs);
            }
         }
         else
         {
            error = (uint)Marshal.GetLastWin32Error();
         }

         return error;
      }
      
      /// <summary>
      /// Collects the INF file names of the device's compatible drivers, then removes the device.
      /// Package collection must come first, because after DIF_REMOVE the device can no longer be
      /// queried.
      /// </summary>
      private uint FillResultContext(IntPtr Devs, ref SP_DEVINFO_DATA DevInfoData, ref GenericContext context)
      {
         uint error = 0;

         // Enumerate all compatible drivers
         if (SetupDiBuildDriverInfoList(Devs, ref DevInfoData, SPDIT_COMPATDRIVER))
         {
            SP_DRVINFO_DATA drvData = new SP_DRVINFO_DATA();
            drvData.cbSize = Marshal.SizeOf(typeof(SP_DRVINFO_DATA));
            for (int driverIndex = 0; SetupDiEnumDriverInfo(Devs, ref DevInfoData, SPDIT_COMPATDRIVER, driverIndex, ref drvData); ++driverIndex)
            {
               // The detail struct is passed with its marshalled size. The fixed part, holding the
               // INF name, is filled even when only the hardware IDs do not fit.
               int size = Marshal.SizeOf(typeof(SP_DRVINFO_DETAIL_DATA));
               SP_DRVINFO_DETAIL_DATA drvDetail = new SP_DRVINFO_DETAIL_DATA();
               drvDetail.cbSize = Marshal.SizeOf(typeof(SP_DRVINFO_DETAIL_DATA));
               int requiredSize = 0;
               if (SetupDiGetDriverInfoDetail(Devs, ref DevInfoData, ref drvData, ref drvDetail, size, ref requiredSize) ||
                   ERROR_INSUFFICIENT_BUFFER == Marshal.GetLastWin32Error())
               {
                  string inf = drvDetail.InfFileName;
                  // Only the file name is kept, such as oem5.inf, because SetupUninstallOEMInf
                  // takes a name from the INF directory, not a path. The Contains check stops two
                  // devices sharing a package from removing it twice.
                  string infName = Path.GetFileName(inf);
                  if (!context.OemFiles.Contains(infName))
                  {
                     context.OemFiles.Add(infName);
                  }
               }
            }
         }

         error = PrepareRemove(Devs, ref DevInfoData, ref context);
         return error;
      }

      /// <summary>
      /// Removes the device in every hardware profile, using DI_REMOVEDEVICE_GLOBAL and HwProfile
      /// 0. Count is raised only when DIF_REMOVE succeeds. Reboot is set when the install flags
      /// hold 0x100 or 0x80, so either bit yields a non-zero mask of 0x180.
      /// </summary>
      private uint PrepareRemove(IntPtr Devs, ref SP_DEVINFO_DATA DevInfoData, ref GenericContext context)
      {
         uint error = 0;

         SP_DEVINFO_LIST_DETAIL_DATA devInfoListDetaildData = new SP_DEVINFO_LIST_DETAIL_DATA();
         devInfoListDetaildData.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_LIST_DETAIL_DATA));
         StringBuilder devName = new StringBuilder(MAX_DEVICE_ID_LEN);
         if (SetupDiGetDeviceInfoListDetail(Devs, ref devInfoListDetaildData) &&
             0 == CM_Get_Device_ID_Ex(DevInfoData.DevInst, devName, MAX_DEVICE_ID_LEN, 0, devInfoListDetaildData.RemoteMachineHandle))
         {
            SP_REMOVEDEVICE_PARAMS    RemoveParams = new SP_REMOVEDEVICE_PARAMS();
            // cbSize is the header size, while the total size passed below covers the whole
            // SP_REMOVEDEVICE_PARAMS. SetupAPI expects both.
            RemoveParams.ClassInstallHeader.cbSize = Marshal.SizeOf(typeof(SP_CLASSINSTALL_HEADER));
            RemoveParams.ClassInstallHeader.InstallFunction = DIF_REMOVE;
            RemoveParams.Scope = DI_REMOVEDEVICE_GLOBAL;
            RemoveParams.HwProfile = 0;

            if (!SetupDiSetClassInstallParams(Devs, ref DevInfoData, ref RemoveParams.ClassInstallHeader, Marshal.SizeOf(RemoveParams)))
            {
               error = (uint)Marshal.GetLastWin32Error();
            }
            else if (!SetupDiCallClassInstaller(DIF_REMOVE, Devs, ref DevInfoData))
            {
               error = (uint)Marshal.GetLastWin32Error();
            }
            else
            {
               SP_DEVINSTALL_PARAMS    Params = new SP_DEVINSTALL_PARAMS();
               Params.cbSize = Marshal.SizeOf(typeof(SP_DEVINSTALL_PARAMS));
               if (SetupDiGetDeviceInstallParams(Devs, ref DevInfoData, ref Params) &&
                    (0 < (Params.Flags & (DI_NEEDREBOOT | DI_NEEDRESTART))))
               {
                  context.Reboot = true;
               }

               context.Count++;
            }
         }

         return error;
      }

      /// <summary>
      /// Reads a REG_MULTI_SZ device property into a string array. It returns null when the
      /// property is missing, has another data type, or fails with any error other than an
      /// insufficient buffer. The buffer starts at 4096 + 2 bytes and grows to the required size
      /// when that is too small.
      /// </summary>
      private string[] GetDevMultiSz(IntPtr Devs, ref SP_DEVINFO_DATA DevInfo, Int32 Prop)
      {
         Int32 RequiredSize = 0;
         Int32 DataType = 0;
         Int32 BufSize = GUID_BUFSIZE + 2;
         Byte[] Buf = new Byte[BufSize];

         while (!SetupDiGetDeviceRegistryProperty(Devs,
                                                   ref DevInfo,
                                                   Prop,
                                                   ref DataType,
                                                   Buf,
                                                   BufSize,
                                                   ref RequiredSize))
         {
            Int32 Error = Marshal.GetLastWin32Error();
            if (ERROR_INSUFFICIENT_BUFFER != Error)
            {
               return null;
            }

            if (REG_MULTI_SZ != DataType)
            {
               return null;
            }

            BufSize = RequiredSize;
            Buf = new Byte[BufSize];
         }

         string str = GetStringFromBytes(Buf);
         // The list ends with an empty string. For example, the UTF-16 text "A\0B\0\0" is cut
         // before the double NUL and split into ["A", "B"].
         int idx = str.IndexOf("\0\0", StringComparison.Ordinal);
         str = str.Substring(0, idx);

         string[] Array = str.Split(new char[] { '\0' });
         return Array;
      }

      /// <summary>
      /// Reinterprets the bytes as UTF-16 chars, two bytes per char, so 4098 bytes give 2049 chars.
      /// Any trailing NULs stay in the string.
      /// </summary>
      private string GetStringFromBytes(byte[] bytes)
      {
         // Due to Unicode symbols
         char[] Characters = new char[bytes.Length / 2]; // * sizeof(char) / sizeof(byte)
         Buffer.BlockCopy(bytes, 0, Characters, 0, bytes.Length);
         return new String(Characters);
      }

      [DllImport("newdev.dll",
                 SetLastError = true)]
      private static extern bool UpdateDriverForPlugAndPlayDevices(
         IntPtr hwndParent,            // Handle to the parent window (optional).
         string HardwareId,            // Hardware identifier.
         string FullInfPath,           // Fully qualified path to an INF file.
         Int32 InstallFlags,           // one or more of the following flags: INSTALLFLAG_FORCE, INSTALLFLAG_READONLY, INSTALLFLAG_NONINTERACTIVE.
         out Boolean bRebootRequired   // Receives TRUE if a system reboot is required to finish the installation, FALSE if not.
         );

      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern bool SetupDiBuildDriverInfoList(
         IntPtr DeviceInfoSet,                           // [in]   Handle to device information set that contains the device. (Will be retrieved with SetupDiGetClassDevsEx)
         ref SP_DEVINFO_DATA DeviceInfoData,       // [in]   Pointer to an SP_DEVINFO_DATA structure.This parameter can be NULL. 
         UInt32 DriverType                         // [in]   Indicates the type of driver list to build:  
                                                   // SPDIT_CLASSDRIVER 
                                                   // SPDIT_COMPATDRIVER 
         );

      /// <summary>
      /// Class installers use the SetupDiCallClassInstaller function
      /// to perform a specific configuration management operation
      /// </summary>
      /// <param name="InstallFunction">Value must be one of the DIF_ Codes</param>
      /// <param name="DeviceInfoSet">Handle to the device information set that contains a device information element for which to perform the requested operation.</param>
      /// <param name="DeviceInfoData">Specifies an SP_DEVINFO_DATA structure for the device information element for which to process the specified operation</param>
      [DllImport("setupapi.dll",
                 SetLastError = true)]
      private static extern bool SetupDiCallClassInstaller(
         UInt32 InstallFunction,
         IntPtr DeviceInfoSet,
         ref SP_DEVINFO_DATA DeviceInfoData
         );

      [DllImport("Setupapi.dll",
                 SetLastError = true)]
      private static extern bool SetupDiCreateDeviceInfo(
         IntPtr DeviceInfoSet,
         string DeviceName,
         ref Guid ClassGuid,
         string DeviceDescription,
         IntPtr hwndParent,
         int CreationFlags,
         ref SP_DEVINFO_DATA DeviceInfoData
         );

      [DllImport("setupapi.dll",
                 SetLastError = true)]
      private static extern IntPtr SetupDiCreateDeviceInfoList(
         ref Guid ClassGuid,
         IntPtr hwndParent
         );

      /// <summary>
      /// Deletes a device information set and frees all associated memory.
      /// </summary>
      /// <param name="DeviceInfoSet">Handle to the device information set to delete.</param>
      [DllImport("setupapi.dll",
                 SetLastError = true)]
      private static extern bool SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);

      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern IntPtr SetupDiGetClassDevsEx(
         ref Guid ClassGuid,
         string enumerator,
         IntPtr hwndParent,
         Int32 Flags,
         IntPtr DeviceInfoSet,
         string MachineName,
         IntPtr Reserved
         );

      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern bool SetupDiGetDeviceInstallParams(
         IntPtr DeviceInfoSet,
         ref SP_DEVINFO_DATA DeviceInfoData,
         ref SP_DEVINSTALL_PARAMS DeviceInstallParams
         );

      /// <summary>
      /// Retrieves a specified Plug and Play device property.
      /// </summary>
      /// <param name="DeviceInfoSet">Handle to the device information set that contains the interface and its underlying device. Returned by the SetupDiCreateDeviceInfoList function.</param>
      /// <param name="DeviceInfoData">Pointer to an SP_DEVINFO_DATA structure that defines the device instance that this function retrieves a device property for.</param>
      /// <param name="Property">Specifies the device property to be retrieved.</param>
      /// <param name="PropertyRegDataType">Buffer to receive a pointer to a variable of type DWORD that specifies the registry data type of the retrieved property.</param>
      /// <param name="PropertyBuffer">Pointer to a buffer that receives the retrieved device property data.</param>
      /// <param name="PropertyBufferSize">Size, in bytes, of the PropertyBuffer buffer.</param>
      /// <param name="RequiredSize">Pointer to a variable that receives the required size, in bytes, of the PropertyBuffer buffer.</param>
      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern bool SetupDiGetDeviceRegistryProperty(
         IntPtr DeviceInfoSet,
         ref SP_DEVINFO_DATA DeviceInfoData,
         Int32 Property,
         ref Int32 PropertyRegDataType,
         Byte[] PropertyBuffer,
         Int32 PropertyBufferSize,
         ref Int32 RequiredSize
         );

      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern bool SetupDiGetDriverInfoDetail(
         //Return all information about a driver.
         IntPtr DeviceInfoSet,
         ref SP_DEVINFO_DATA DeviceInfoData,
         ref SP_DRVINFO_DATA DriverInfoData,
         ref SP_DRVINFO_DETAIL_DATA DriverInfoDetailData,
         Int32 DriverInfoDetailDataSize,
         ref Int32 RequiredSize
         );

      /// <summary>
      /// Returns information about an element (device information)
      /// in a device information set.
      /// </summary>
      /// <param name="DeviceInfoSet">Handle to device information set that contains the interface information.</param>
      /// <param name="MemberIndex">Index to the interface to retrieve.</param>
      /// <param name="DeviceInterfaceData">Pointer to the SP_DEVINFO_DATA structure.</param>
      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern bool SetupDiEnumDeviceInfo(
         IntPtr DeviceInfoSet,
         Int32 MemberIndex,
         ref SP_DEVINFO_DATA DeviceInterfaceData
         );

      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern bool SetupDiEnumDriverInfo(
         IntPtr DeviceInfoSet,
         ref SP_DEVINFO_DATA DeviceInfoData,
         Int32 DriverType,
         Int32 MemberIndex,
         ref SP_DRVINFO_DATA DriverInfoData
         );

      /// <summary>
      /// Retrieves detailed information about a device information set.
      /// </summary>
      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern bool SetupDiGetDeviceInfoListDetail(
         IntPtr DeviceInfoSet,
         ref SP_DEVINFO_LIST_DETAIL_DATA DeviceInfoSetDetailData
         );

      /// <summary>
      /// Retrieves the class GUID and name associated
      /// with the specified INF file
      /// </summary>
      /// <param name="infName">Pointer to a null-terminated character string containing the path of the INF file being queried.</param>
      /// <param name="ClassGuid">Pointer to a GUID structure to receive the GUID of the INF file's device setup class. </param>
      /// <param name="ClassName">Pointer to a character buffer that specifies the name of the class.</param>
      /// <param name="ClassNameSize">Specifies the length, in bytes, of the ClassName buffer.</param>
      /// <param name="RequiredSize">Pointer to a 32-bit variable that reports the length, in bytes, of the required buffer (including the space for the terminating null character).</param>
      [DllImport("setupapi.dll",
                 SetLastError = true)]
      private static extern bool SetupDiGetINFClass(
         string infName,
         ref Guid ClassGuid,
         [MarshalAs(UnmanagedType.LPStr)] StringBuilder ClassName,
         Int32 ClassNameSize,
         Int32 RequiredSize
         );

      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern bool SetupDiSetClassInstallParams(
         IntPtr DeviceInfoSet,
         ref SP_DEVINFO_DATA DeviceInfoData,
         ref SP_CLASSINSTALL_HEADER ClassInstallParams,
         Int32 ClassInstallParamsSize
         );

      /// <summary>
      /// Sets the specified Plug and Play device property for a device information element.
      /// </summary>
      /// <param name="DeviceInfoSet">Handle to the device information set that contains a device information element that represents the device for which to set a property.</param>
      /// <param name="DeviceInfoData">Pointer to an SP_DEVINFO_DATA structure that defines the device instance for the specified device property.</param>
      /// <param name="Property">Specifies the device property to be set.</param>
      /// <param name="PropertyBuffer">Address of a buffer that contains the new property value.</param>
      /// <param name="PropertyBufferSize">Size, in bytes, of the PropertyBuffer buffer.</param>
      [DllImport("setupapi.dll",
                 SetLastError = true)]
      private static extern bool SetupDiSetDeviceRegistryProperty(
         IntPtr DeviceInfoSet,
         ref SP_DEVINFO_DATA DeviceInfoData,
         UInt32 Property,
         String PropertyBuffer,
         Int32 PropertyBufferSize
         );

      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern bool SetupUninstallOEMInf(
         string InfFileName,
         Int32 Flags,
         IntPtr Reserved
         );

      /// <summary>
      /// The CM_Get_Device_ID function retrieves the device instance ID of a given device instance.
      /// 
      /// To obtain device instance ID, use SetupDiGetDeviceRegistryProperty with SPDRP_PHYSICAL_DEVICE_OBJECT_NAME property
      /// </summary>
      [DllImport("setupapi.dll",
                 CharSet = CharSet.Unicode,
                 SetLastError = true)]
      private static extern int CM_Get_Device_ID_Ex(UInt32 dnDevInst,
                                                    [MarshalAs(UnmanagedType.LPTStr)] StringBuilder Buffer,
                                                    Int32 BufferLen,
                                                    Int32 ulFlags,
                                                    IntPtr hMachine);
      //
      // Constants
      //
      private const Int32 DI_NEEDREBOOT = 0x00000100; // DeviceInstall parameters were committed and a reboot is required to complete installation, Flags
      private const Int32 DI_NEEDRESTART = 0x00000080; // DeviceInstall parameters were committed and the computer must be restarted in order for the changes to take effect, Flags
      private const Int32 DI_REMOVEDEVICE_GLOBAL = 0x00000001;
      private const Int32 DIF_REMOVE = 0x00000005;
      private const Int32 DIF_REGISTERDEVICE = 0x00000019; // Registers the device instance.
      private const Int32 DICD_GENERATE_ID = 0x00000001; // Automatically generates the device instance's Id.
      private const Int32 DIGCF_PRESENT = 0x00000002;
      private const Int32 DIGCF_ALLCLASSES = 0x00000004;
      private const Int32 CR_SUCCESS = 0;
      // WinError.h
      private const Int32 ERROR_INSUFFICIENT_BUFFER = 122;
      private const Int32 ERROR_BUFFER_OVERFLOW = 111;
      private const Int32 ERROR_FILE_NOT_FOUND = 2;
      private const Int32 GUID_BUFSIZE = 4096;
      private const Int32 INSTALLFLAG_FORCE = 0x00000001;
      private const Int32 LINE_LEN = 256;
      private const Int32 MAX_CLASS_NAME_LEN = 32; // maximum length of a setup class name
      /// <summary>
      /// Buffer length in characters passed to CM_Get_Device_ID_Ex.
      /// </summary>
      private const Int32 MAX_DEVICE_ID_LEN = 200; // DWORD
      private const Int32 MAX_PATH = 260;
      private const Int32 REG_MULTI_SZ = 7;
      private const Int32 SP_MAX_MACHINENAME_LENGTH = 263;

      ///
      /// Contains information about a class installer action
      /// 
      [StructLayout(LayoutKind.Sequential)]
      private struct SP_CLASSINSTALL_HEADER
      {
         public Int32 cbSize; //Set cbSize = sizeof(SP_CLASSINSTALL_HEADER)
         public Int32 InstallFunction;
      }

      /// <summary>
      /// Contains information about a device information element.
      /// </summary>
      [StructLayout(LayoutKind.Sequential)]
      private struct SP_DEVINFO_DATA
      {
         public Int32 cbSize;
         public Guid ClassGuid;
         public UInt32 DevInst;
         public IntPtr Reserved;
      };

      // requiredfunc, SP_DEVINFO_LIST_DETAIL_DATA, SetupDiGetDeviceInfoListDetail
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
      private struct SP_DEVINFO_LIST_DETAIL_DATA
      {
         public Int32 cbSize;
         [MarshalAs(UnmanagedType.Struct)]
         public Guid ClassGuid;
         public IntPtr RemoteMachineHandle;
         [MarshalAs(UnmanagedType.ByValArray, SizeConst = SP_MAX_MACHINENAME_LENGTH)]
         public char[] RemoteMachineName;
      }

      // Device installation parameters
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct SP_DEVINSTALL_PARAMS
      {
         public Int32 cbSize;
         public Int32 Flags;
         public Int32 FlagsEx;
         public IntPtr HwndParent;
         public IntPtr InstallMsgHandler;
         public IntPtr InstallMsgHandlerContext;
         public IntPtr FileQueue;
         public UInt64 CallInstallReserved;
         public Int32 Reserved;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
         public String DriverPath;
      };

      // Child structure of the SP_DRVINFO_DETAIL_DATA
      // Extended driver information
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct SP_DRVINFO_DATA
      {
         public Int32 cbSize;
         public Int32 DriverType;
         public IntPtr Reserved;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LINE_LEN)]
         public String Description;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LINE_LEN)]
         public String MfgName;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LINE_LEN)]
         public String ProviderName;
         public System.Runtime.InteropServices.ComTypes.FILETIME DriverDate;
         public UInt64 DriverVersion;
      }

      /// <summary>
      /// Driver information details
      /// </summary>
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
      private struct SP_DRVINFO_DETAIL_DATA
      {
         public Int32 cbSize;
         public System.Runtime.InteropServices.ComTypes.FILETIME InfDate;
         public Int32 CompatIDsOffset;
         public Int32 CompatIDsLength;
         public IntPtr Reserved;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LINE_LEN)]
         public String SectionName;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
         public String InfFileName;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LINE_LEN)]
         public String DrvDescription;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]

         public String HardwareID;
      }

      /// <summary>
      /// Used with Class installation functions
      /// </summary>
      [StructLayout(LayoutKind.Sequential)]
      private struct SP_REMOVEDEVICE_PARAMS
      {
         public SP_CLASSINSTALL_HEADER ClassInstallHeader;
         public Int32 Scope;
         public Int32 HwProfile;
      }

      // Context for enumerating devices
      private struct GenericContext
      {
         public Int32 Count;
         public Boolean Reboot;
         public List<string> OemFiles;
      };
   };
}
