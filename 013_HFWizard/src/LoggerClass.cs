/*
 * Writes timestamped log lines to one file per process, in a fixed subfolder chain under the
 * common application data folder. The writer is static, so every LoggerClass instance shares it.
 * The first instance to be built opens the file. Later instances reuse that file.
 */
namespace HFWizard
{
    using System;
    using System.IO;
    class LoggerClass
    {
        /// <summary>
        /// Shared by all instances and opened once by Init. It is null until the first Init call.
        /// </summary>
        private static System.IO.StreamWriter m_Log = null;
        /// <summary>
        /// Adds day, month, year, hour, minute and second to the configured base name, with no zero
        /// padding. A minute of 5 gives "_5", not "_05".
        /// </summary>
        private static string GetCurrentName()
        {
            string strFileName = HFWizard.Properties.Settings.Default.LogFileName.ToString();
            strFileName = strFileName + "_" + DateTime.Now.Day.ToString() + "_";
            strFileName = strFileName + DateTime.Now.Month.ToString() + "_";
            strFileName = strFileName + DateTime.Now.Year.ToString() + "_";
            strFileName = strFileName + DateTime.Now.Hour.ToString() + "_";
            strFileName = strFileName + DateTime.Now.Minute.ToString() + "_";
            strFileName = strFileName + DateTime.Now.Second.ToString();
            strFileName += ".log";
            return strFileName;

        }

        public LoggerClass()
        {
            Init();
        } 

        private string GetTempFolder()
        {
            // DirectoryInfo.Create does nothing for a folder that already exists, so each level
            // can be created on every call.
            string sSystemDrive = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            DirectoryInfo dir = new DirectoryInfo(sSystemDrive);
            dir.Create();
            sSystemDrive = Path.Combine(sSystemDrive, "Cyleno");
            dir = new DirectoryInfo(sSystemDrive);
            dir.Create();
            sSystemDrive = Path.Combine(sSystemDrive, "Setup");
            dir = new DirectoryInfo(sSystemDrive);
            dir.Create();
            sSystemDrive = Path.Combine(sSystemDrive, "Temp");
            dir = new DirectoryInfo(sSystemDrive);
            dir.Create();

            return sSystemDrive;
        }

        void Init()
        {
            if (null == m_Log)
            {
                // AutoFlush pushes each line to disk as soon as it is written.
                m_Log = new StreamWriter(Path.Combine(GetTempFolder(), GetCurrentName()));
                m_Log.AutoFlush = true;
            }
        }

        public void WriteLine(string strLine)
        {
            // A call made before the writer exists opens it and writes nothing.
            if (null == m_Log)
            {
                Init();
            }
            else
            {
                // Locking the shared writer keeps lines from different threads apart.
                lock (m_Log)
                {
                    DateTime now = System.DateTime.Now;
                    // D2 pads each field, so 9:05:07 becomes "09:05:07 ".
                    string strHeader = string.Format(
                        "{0:D2}:{1:D2}:{2:D2} ",
                        now.Hour,                        //0
                        now.Minute,                      //1
                        now.Second                       //2
                        );
                    m_Log.WriteLine(strHeader + strLine);
                }
            }
        }

        public void WriteLine(Exception ex)
        {
            WriteLine(ex.ToString());
        }

    }
}
