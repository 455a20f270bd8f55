using System.Windows.Forms;

namespace Cyleno.Backup.Common
{
    public enum Answer
    {
        Yes,
        No
    }

    /// <summary>
    /// Message boxes of the product. Under the environment variable CYLENO_INFORMER_AUTO an
    /// unattended run logs each message instead and answers it with that value (Yes or No).
    /// </summary>
    public static class Informer
    {
        /// <summary>The last message shown or logged (read by unattended runs).</summary>
        public static string LastMessage { get; private set; }

        public static void Error(string text)
        {
            Show(text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static Answer AskYesNo(string text)
        {
            return Show(text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No ? Answer.No : Answer.Yes;
        }

        private static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            LastMessage = text;
            Log.Message("[Informer] {0}", text);
            var auto = System.Environment.GetEnvironmentVariable("CYLENO_INFORMER_AUTO");
            if (!string.IsNullOrEmpty(auto))
                return auto == "No" ? DialogResult.No : DialogResult.Yes;
            return MessageBox.Show(text, Application.ProductName, buttons, icon);
        }
    }
}
