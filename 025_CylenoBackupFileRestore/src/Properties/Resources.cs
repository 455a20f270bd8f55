using System.Drawing;

namespace Cyleno.Backup.FileRestore.Properties
{
    /// <summary>
    /// Strings and images of the file restore wizard (the images are blank placeholders).
    /// </summary>
    internal static class Resources
    {
        internal static string e_VMNotSelected => "Please select a virtual machine to restore guest files from.";

        internal static string e_VMIsOccupied => "The selected virtual machine is being processed by another restore session.";

        internal static string e_RPNotSelected => "Please select a restore point.";

        internal static Bitmap linux_restore_64 => new Bitmap(64, 64);

        internal static Bitmap side_wizards => new Bitmap(164, 314);
    }
}
