using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.UI.HierarchyObjectsSelectors
{
    /// <summary>Lets the user pick a resource pool of a host.</summary>
    public static class CViResourcePoolSelector
    {
        /// <summary>
        /// Returns false, with resourcePool null, when the dialog closes without OK or with nothing
        /// chosen.
        /// </summary>
        public static bool TryGetResourcePool(IViItem root, CHierarchyCache cache, out IViItem resourcePool)
        {
            resourcePool = null;
            using (var form = new Form { Text = "Select Resource Pool", ClientSize = new Size(320, 240), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                // Items are displayed by their Name property.
                var list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };
                list.Items.AddRange(new CViHierarchyHelper(cache).GetResourcePools(root).Cast<object>().ToArray());
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                // The fill list is added before the bottom button, so the button docks first and
                // keeps its strip.
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog() != DialogResult.OK || list.SelectedItem == null)
                    return false;
                resourcePool = (IViItem)list.SelectedItem;
                return true;
            }
        }
    }
}

namespace Cyleno.Backup.UI.Sources.FileSysExplorer
{
    public enum ECredsProcessingMode
    {
        Manual,
        Automatic
    }

    /// <summary>Asks for the guest OS account the restore uses.</summary>
    public class GuestVssCredentialsForm : Form
    {
        private readonly TextBox _user = new TextBox();
        /// <summary>
        /// Typed characters are masked.
        /// </summary>
        private readonly TextBox _password = new TextBox { UseSystemPasswordChar = true };
        private readonly Label _error = new Label { ForeColor = Color.DarkRed };

        public GuestVssCredentialsForm(CDbCredentials credentials, string errorDesc, ECredsProcessingMode mode, bool showSaveOption)
        {
            Text = "Guest OS Credentials";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 170);
            _error.SetBounds(12, 10, 336, 34);
            _error.Text = errorDesc;
            var lblUser = new Label { Text = "User name:" };
            lblUser.SetBounds(12, 50, 90, 20);
            _user.SetBounds(110, 48, 236, 20);
            // Only the user name is prefilled, and it is empty for null credentials. The password
            // box always starts empty.
            _user.Text = credentials?.UserName;
            var lblPassword = new Label { Text = "Password:" };
            lblPassword.SetBounds(12, 80, 90, 20);
            _password.SetBounds(110, 78, 236, 20);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            ok.SetBounds(190, 130, 75, 26);
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(271, 130, 75, 26);
            Controls.AddRange(new Control[] { _error, lblUser, _user, lblPassword, _password, ok, cancel });
            // Enter presses OK and Escape presses Cancel, each closing the form with its
            // DialogResult.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Builds a new object from the current text on every read. Its Id is left unset and
        /// nothing is stored.
        /// </summary>
        public CDbCredentials Credentials => new CDbCredentials(_user.Text, _password.Text);
    }
}
