/*
 * Holds a settings mode, None by default, and a string property dictionary that starts empty.
 */
using System.Collections.Generic;

namespace HFWizard
{
    public class CmdSettings
    {
        public SettingsMode Mode;
        public Dictionary<string, string> Properties;

        public CmdSettings()
        {
            Mode = SettingsMode.None;
            Properties = new Dictionary<string, string>();
        }
    }        
}
