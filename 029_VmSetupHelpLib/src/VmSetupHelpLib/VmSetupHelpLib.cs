/*
 * Gives setup code a callback object and helpers built around an integer handle. VmCallbackRPC
 * reads and writes properties through VmMsiInstall, and shows message boxes and writes log lines
 * through functions exported by RPCProxyCaller.dll. It escapes each log line with the tokenizer
 * pipeline before sending it. The stored handle is 0 until SetMsiHandle is called, and every other
 * call passes it on. SetupMessageBox shows WinForms message boxes owned by a raw window handle.
 * VmSerializator packs a sequence of values into one encrypted byte blob and reads them back in
 * the same order, using VmSerialMember and VmByteArrayHelper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using VmManagedSetupLib;
using System.Windows.Forms;

namespace VmSetupHelpLib
{
    public class VmCallbackRPC : ISetupCallback
    {
        /// <summary>
        /// Native export that takes the handle and one UTF-16 line; the instance WriteLog(string)
        /// below reaches it by passing two arguments.
        /// </summary>
        [DllImport("RPCProxyCaller.dll", CharSet = CharSet.Auto)]
        public static extern uint WriteLog(uint handle, [MarshalAs(UnmanagedType.LPWStr)] string line);

        /// <summary>
        /// Native export that takes Win32 message box style flags; the pressed button comes back
        /// through result, which the callers cast to DialogResult.
        /// </summary>
        [DllImport("RPCProxyCaller.dll", CharSet = CharSet.Auto)]
        public static extern uint MessageBoxShow(uint handle, String message, UInt64 flags, out Int64 result);

        public IntPtr Handle
        {
            // A new IntPtr is built from the stored int on every read.
            get { return GetMsiHandle(); }
        }
        public void SetMsiHandle(int handle)
        {
            m_handle = handle;
        }

        public void SetWindowHandle(int window)
        {
        }

        public IntPtr GetMsiHandle()
        {
            IntPtr intptr = new IntPtr(m_handle);
            return intptr;
        }

        public string GetProperty(string propName)
        {
            string strPropVal = String.Empty;
            // The wrapper is bound to the stored handle; Dettach sits in finally, so it runs
            // before Dispose even when GetProperty throws.
            using (VmMsiInstall valInst = new VmMsiInstall(this.Handle))
            {
                try
                {
                    strPropVal = valInst.GetProperty(propName);
                }
                finally
                {
                    valInst.Dettach();
                }
            }
            return strPropVal;
        }

        public void SetProperty(string propName, string propValue)
        {
            // Same pattern as GetProperty: Dettach always runs before the wrapper is disposed.
            using (VmMsiInstall valInst = new VmMsiInstall(this.Handle))
            {
                try
                {
                    valInst.SetProperty(propName, propValue);
                }
                finally
                {
                    valInst.Dettach();
                }
            }
        }

        public void ShowError(string message)
        {
            Int64 result;
            // 0x10 is the hand icon with the OK button (0), the pair SetupMessageBox.ShowError
            // uses; the result is ignored.
            UInt64 flags = 0x00000010;
            MessageBoxShow((uint)m_handle, message, flags, out result);
        }

        public DialogResult ShowQuestion(string message)
        {
            Int64 result;
            // 0x24 combines YesNo (4) with the question icon (0x20), the same value as
            // MessageBoxButtons.YesNo | MessageBoxIcon.Question.
            UInt64 flags = 0x00000024;
            MessageBoxShow((uint)m_handle, message, flags, out result);
            return (DialogResult)result;
        }

        public DialogResult ShowQuestion(string message, DialogResult defDR)
        {
            // Return default value if no result was given
            DialogResult retval = ShowQuestion(message);
            // DialogResult.None is 0, so a result of 0 from the native call falls back to defDR.
            if (retval == DialogResult.None)
                retval = defDR;
            return retval;
        }

        public DialogResult ShowWarningQuestion(string message)
        {
            Int64 result;
            // 0x34 combines YesNo (4) with the exclamation icon (0x30).
            UInt64 flags = 0x00000034;
            MessageBoxShow((uint)m_handle, message, flags, out result);
            return (DialogResult)result;
        }

        public DialogResult ShowWarningQuestion(string message, DialogResult defDR)
        {
            // Return default value if no result was given
            DialogResult retval = ShowWarningQuestion(message);
            if (retval == DialogResult.None)
                retval = defDR;
            return retval;
        }

        public DialogResult ShowErrorRetryCancel(string message)
        {
            Int64 result;
            // 0x15 combines RetryCancel (5) with the hand icon (0x10).
            UInt64 flags = 0x00000015;
            MessageBoxShow((uint)m_handle, message, flags, out result);
            return (DialogResult)result;
        }

        public DialogResult ShowErrorRetryCancel(string message, DialogResult defDR)
        {
            // Return default value if no result was given
            DialogResult retval = ShowErrorRetryCancel(message);
            if (retval == DialogResult.None)
                retval = defDR;
            return retval;
        }

        public DialogResult ShowMessageBox(string message, MessageBoxButtons btns, MessageBoxIcon icon)
        {
            // MessageBoxButtons and MessageBoxIcon values equal the Win32 style bits, so OR-ing
            // them gives the flags directly; YesNo with Question gives 0x24, as in ShowQuestion.
            UInt64 btnsFlags = (ulong)btns;
            UInt64 iconFlags = (ulong)icon;
            Int64 result;
            UInt64 flags = btnsFlags | iconFlags;
            MessageBoxShow((uint)m_handle, message, flags, out result);
            return (DialogResult)result;
        }

        public DialogResult ShowMessageBox(string message, MessageBoxButtons btns, MessageBoxIcon icon, DialogResult defDR)
        {
            // Return default value if no result was given
            DialogResult retval = ShowMessageBox(message, btns, icon);
            if (retval == DialogResult.None)
                retval = defDR;
            return retval;
        }

        /// <summary>
        /// The text is escaped before it is sent, so "[1] 50%" is passed to the native log as
        /// "&lt;1&gt; 50%%".
        /// </summary>
        public void WriteLog(string log)
        {
            var lexer = new global::Cyleno.Backup.Tokenizer.TokenLexer(log);
            var parser = new global::Cyleno.Backup.Tokenizer.TokenParser(lexer);
            var text = global::Cyleno.Backup.Tokenizer.TokenCompiler.Compile(parser);
            // Resolves to the static extern overload because it takes two arguments.
            WriteLog((uint)m_handle, text);
        }

        /// <summary>
        /// Stored as int and cast to uint for each native call.
        /// </summary>
        private int m_handle;
    };

    static class SetupMessageBox
    {
        public static DialogResult Show(IntPtr handle, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // NativeWindow lets the raw handle act as the IWin32Window owner of the box.
            NativeWindow window = new NativeWindow();
            try
            {
                window.AssignHandle(handle);
                return MessageBox.Show(window, message, title, buttons, icon);
            }
            finally
            {
                // Released in finally, so the NativeWindow stops referring to the window whether
                // or not Show throws.
                window.ReleaseHandle();
            }
        }
        public static void ShowError(IntPtr handle, string message, string title)
        {
            Show(handle, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult ShowWarningQuestion(IntPtr handle, string message, string title)
        {
            return Show(handle, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        }

        public static DialogResult ShowQuestion(IntPtr handle, string message, string title)
        {
            return Show(handle, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowErrorRetryCancel(IntPtr handle, string message, string title)
        {
            return Show(handle, message, title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand);
        }
    }

    public class VmByteArrayHelper
    {
        public static byte[] GetBytesFromString(string str)
        {
            // Copies the raw UTF-16 code units, two bytes per char in machine byte order, with no
            // encoding step; "ab" gives 4 bytes. A null string throws at ToCharArray.
            char[] chars = str.ToCharArray();
            byte[] bytes = new byte[chars.Length * 2];
            Buffer.BlockCopy(chars, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public static string GetStringFromBytes(byte[] bytes)
        {
            // Reverses GetBytesFromString: each pair of bytes becomes one char, so the input is
            // expected to have an even length.
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }

        public static byte[] ConcatArrays(byte[] data1, byte[] data2)
        {
            // Returns a new array holding data1 followed by data2; neither input is changed.
            byte[] data = new byte[data1.Length + data2.Length];
            data1.CopyTo(data, 0);
            data2.CopyTo(data, data1.Length);
            return data;
        }
    }

    /// <summary>
    /// Holds one serialized value in encrypted form; m_nDataLen is the length of the encrypted
    /// bytes, not of the input.
    /// </summary>
    public class VmSerialMember
    {
        private int m_nDataLen;
        private byte[] m_arrData;

        public VmSerialMember(int nLen, byte[] data)
        {
            this.SetData(nLen, data);
        }

        public void SetData(int nLen, byte[] data)
        {
            // A zero length stores nothing and ignores data, which is how empty strings are kept.
            // Any other length, even one that differs from data.Length, encrypts all of data.
            if (nLen == 0)
            {
                m_nDataLen = 0;
                m_arrData = null;
                return;
            }
            if (data == null)
                throw new ArgumentNullException();
            byte[] encrData = VmCryptHelper.Encrypt(data);
            m_nDataLen = encrData.Length;
            m_arrData = new byte[m_nDataLen];
            encrData.CopyTo(m_arrData, 0);
        }

        /// <summary>
        /// Decrypts on every call and returns a fresh array and its length; with nothing stored it
        /// returns 0 and an empty array, never null.
        /// </summary>
        public int GetData(out byte[] data)
        {
            int ret = 0;
            if (m_nDataLen > 0)
            {
                byte[] decrData = VmCryptHelper.Decrypt(m_arrData);
                ret = decrData.Length;
                data = new byte[ret];
                decrData.CopyTo(data, 0);
            }
            else
                data = new byte[ret];
            return ret;
        }
    }

    /// <summary>
    /// Values are matched by position only: the loading pass must call SerializeMember with the
    /// same types in the same order as the saving pass, since no type or name is stored.
    /// </summary>
    public class VmSerializator
    {
        private List<VmSerialMember> m_vecMembers;
        /// <summary>
        /// false means saving, where calls append members; true means loading, where calls read
        /// them back.
        /// </summary>
        private bool m_bLoading;
        /// <summary>
        /// Index of the next member to read while loading.
        /// </summary>
        private int m_nIndex;

        public VmSerializator()
        {
            m_vecMembers = new List<VmSerialMember>();
            m_nIndex = 0;
            m_bLoading = false;
        }

        public void SetMode(bool bLoad)
        {
            // Switching modes restarts reading at the first member, and switching to saving also
            // drops existing members. Setting the current mode again changes nothing, so it does
            // not rewind.
            if (bLoad != m_bLoading)
            {
                m_bLoading = bLoad;
                m_nIndex = 0;

                if (m_bLoading == false)
                    m_vecMembers.Clear();
            }
        }

        public void SetBytes(byte[] data)
        {
            // The blob is decrypted as a whole, then parsed in the layout GetByteArray writes: an
            // 8-byte member count, then for each member an 8-byte length and that many bytes. Each
            // member is encrypted again on its own when stored. Neither the mode nor the read
            // index changes here, so loading mode is set separately.
            m_vecMembers.Clear();

            //decript data
            data = VmCryptHelper.Decrypt(data);

            ulong membersCount = BitConverter.ToUInt64(data, 0);
            int startIndex = 8;
            for (ulong i = 0; i < membersCount; i++)
            {
                ulong byteCount = BitConverter.ToUInt64(data, startIndex);
                startIndex += 8;
                byte[] bytes = new byte[byteCount];
                Buffer.BlockCopy(data, startIndex, bytes, 0, bytes.Length);
                // A zero length creates an empty member, which reads back as an empty string.
                startIndex += (int)byteCount;
                VmSerialMember member = new VmSerialMember((int)byteCount, bytes);
                m_vecMembers.Add(member);
            }
        }

        public int GetBytesCount()
        {
            // Builds and encrypts the whole blob just to measure it, so it costs as much as
            // GetBytes.
            byte[] dummy;
            return GetBytes(out dummy);
        }

        public int GetBytes(out byte[] data)
        {
            data = GetByteArray();
            //crypt data
            data = VmCryptHelper.Encrypt(data);
            // The count is taken after encryption, so it is the size of the blob that SetBytes
            // accepts.
            return data.Length;
        }

        public void SerializeMember(ref string strMember)
        {
            // In loading mode the ref argument is overwritten from the next member; in saving mode
            // it is only read.
            if (IsLoading())
            {
                byte[] data;
                // Reading past the last member makes the List indexer throw
                // ArgumentOutOfRangeException.
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                if (nLen > 0)
                {
                    strMember = VmByteArrayHelper.GetStringFromBytes(data);
                }
                else
                {
                    strMember = String.Empty;
                }
                m_nIndex++;
            }
            else
            {
                // null is saved as an empty string, which stores a zero-length member, so it reads
                // back as String.Empty rather than null.
                if (strMember == null)
                    strMember = "";
                byte[] bytes = VmByteArrayHelper.GetBytesFromString(strMember);
                VmSerialMember member = new VmSerialMember(bytes.Length, bytes);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref bool bMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                // BitConverter works in machine byte order on both sides; a bool takes 1 byte.
                bMember = BitConverter.ToBoolean(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(bMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref int nMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                // An int takes 4 bytes, read from the start of the decrypted member.
                nMember = BitConverter.ToInt32(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(nMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref long lMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                // A long takes 8 bytes.
                lMember = BitConverter.ToInt64(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(lMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref short sMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                // A short takes 2 bytes.
                sMember = BitConverter.ToInt16(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(sMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref uint unMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                unMember = BitConverter.ToUInt32(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(unMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref ulong ulMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                // A ulong takes 8 bytes, as in the count and length fields of the blob.
                ulMember = BitConverter.ToUInt64(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(ulMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref ushort usMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                usMember = BitConverter.ToUInt16(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(usMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref double dMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                // A double takes 8 bytes and a float 4.
                dMember = BitConverter.ToDouble(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(dMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref float fMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                fMember = BitConverter.ToSingle(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(fMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        public void SerializeMember(ref char chMember)
        {
            if (IsLoading())
            {
                byte[] data;
                int nLen = m_vecMembers[m_nIndex].GetData(out data);
                // A char takes 2 bytes, its UTF-16 code unit.
                chMember = BitConverter.ToChar(data, 0);
                m_nIndex++;
            }
            else
            {
                byte[] data = BitConverter.GetBytes(chMember);
                VmSerialMember member = new VmSerialMember(data.Length, data);
                m_vecMembers.Add(member);
            }
        }

        private byte[] GetByteArray()
        {
            // The output starts with the 8-byte member count. Each member is then decrypted and
            // appended as an 8-byte length plus its plain bytes, and GetBytes encrypts the whole
            // result. One int member 5 gives 8 + 8 + 4 = 20 bytes: count 1, length 4, then the
            // four bytes of 5.
            byte[] membersCount = BitConverter.GetBytes((ulong)m_vecMembers.Count);
            for (int i = 0; i < m_vecMembers.Count; i++)
            {
                byte[] memberData;
                int len = m_vecMembers[i].GetData(out memberData);
                byte[] lenData = BitConverter.GetBytes((ulong)len);
                // Each ConcatArrays call allocates a new array, so the buffer is copied again for
                // every piece appended.
                membersCount = VmByteArrayHelper.ConcatArrays(membersCount, lenData);
                membersCount = VmByteArrayHelper.ConcatArrays(membersCount, memberData);
            }
            return membersCount;
        }

        private bool IsLoading()
        {
            return m_bLoading;
        }
    }
}
