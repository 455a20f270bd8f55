using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyleno.HotFix.Dialogs
{
    public delegate DialogResult ShowMessageBoxFunc(string msg, MessageBoxButtons btn, MessageBoxIcon icon);
    public delegate void WriteLogFunc(string log);

    /// <summary>
    /// Holds the wizard's dialogs in page order and the data they share.
    /// </summary>
    public class DialogManager
    {
        private readonly List<ICustomDialog> _dialogs = new List<ICustomDialog>();
        private DialogDataContainer _data = new DialogDataContainer();
        private WriteLogFunc _writeLog;

        public int DialogsCount
        {
            get { return _dialogs.Count; }
        }

        /// <summary>
        /// Every dialog, those added before too, works on the given properties from now on; the
        /// log gets the dialogs that are skipped or refused.
        /// </summary>
        public void SetDialogData(Dictionary<string, string> properties, ShowMessageBoxFunc showMessageBox, WriteLogFunc writeLog)
        {
            _data = new DialogDataContainer(properties);
            _writeLog = writeLog;
            foreach (ICustomDialog dlg in _dialogs)
            {
                dlg.SetDialogData(_data);
            }
        }

        public void AddDialog(ICustomDialog dlg)
        {
            dlg.SetDialogData(_data);
            _dialogs.Add(dlg);
        }

        /// <summary>
        /// The first enabled dialog from index on, or prev when none is left.
        /// </summary>
        public int GetNextIndex(int prev, int index)
        {
            for (int i = index; i < _dialogs.Count; i++)
            {
                if (_dialogs[i].IsDialogEnabled())
                {
                    return i;
                }
                Log(String.Format("Dialog {0} is disabled.", i));
            }
            return prev;
        }

        public bool CheckDialog(int index)
        {
            bool valid = _dialogs[index].IsDialogPropertiesValid();
            if (!valid)
            {
                Log(String.Format("Dialog {0} has invalid properties.", index));
            }
            return valid;
        }

        public Dictionary<string, string> GetProperties()
        {
            return _data.Properties;
        }

        private void Log(string msg)
        {
            if (null != _writeLog)
            {
                _writeLog(msg);
            }
        }
    }
}
