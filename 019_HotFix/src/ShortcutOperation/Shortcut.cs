/*
 * Performs the file work behind ShortcutOperation. Each public method first makes the name end in
 * .lnk, so callers may pass it with or without the extension. Exists and Delete act on the
 * combined folder and file path. Create also makes the folder and fills in the link through the
 * Windows Script Host COM object.
 */
using System;
using System.IO;

namespace ShortcutOperation
{
    static class Shortcut
    {
        const string Extension = ".lnk";

        static string AddExtension(string shortcutName)
        {
            int length = Extension.Length;
            // Compares the last four characters ignoring case. "App" becomes "App.lnk", "App.LNK"
            // is kept, and a name shorter than four characters such as "ab" always gets the
            // suffix.
            if (shortcutName.Length < length || !shortcutName.Substring(shortcutName.Length - length, length).Equals(Extension, StringComparison.CurrentCultureIgnoreCase))
            {
                shortcutName += Extension;
            }

            return shortcutName;
        }

        public static bool Exists(string shortcutPath, string shortcutName)
        {
            shortcutName = AddExtension(shortcutName);

            bool result = false;
            result = System.IO.File.Exists(System.IO.Path.Combine(shortcutPath, shortcutName));

            return result;
        }

        public static void Create(string shortcutPath, string shortcutName, string targetPath, string arguments = "")
        {
            string fileExtension = AddExtension(shortcutName);
            string fullFileName = Path.Combine(shortcutPath, fileExtension);

            if (!Directory.Exists(shortcutPath))
            {
                // Builds the folder first, so the link can be saved into a folder that did not
                // exist before.
                Directory.CreateDirectory(shortcutPath);
            }

            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(fullFileName);
            shortcut.TargetPath = targetPath;
            shortcut.Arguments = arguments;
            // The working directory is the target's folder and the icon comes from the target
            // itself. The description gets the name with .lnk appended, not the bare name.
            shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);
            shortcut.IconLocation = targetPath;
            shortcut.Description = shortcutName;
            shortcut.Save();
        }

        public static void Delete(string shortcutPath, string shortcutName)
        {
            shortcutName = AddExtension(shortcutName);

            // File.Delete does not throw if the file is already gone.
            File.Delete(System.IO.Path.Combine(shortcutPath, shortcutName));
        }
    }
}
