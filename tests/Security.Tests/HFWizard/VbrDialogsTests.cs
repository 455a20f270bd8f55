using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Cyleno.HotFix.Dialogs;
using Xunit;

namespace Security.Tests.HFWizard
{
    /// <summary>
    /// The auto-upgrade page of VbrDialogs.dll as the wizard drives it once the assembly is loaded
    /// (the wizard's signature check in front of it refuses every file here).
    /// </summary>
    [Collection("HFWizard")]
    public class VbrDialogsTests : IDisposable
    {
        readonly string _state = Path.Combine(Path.GetTempPath(), "vbrdialogs-" + Guid.NewGuid().ToString("N"));

        public VbrDialogsTests()
        {
            Directory.CreateDirectory(_state);
            // The variable is process-wide; the collection keeps other tests from changing it at
            // the same time.
            Environment.SetEnvironmentVariable("WINAPI_STUB_ROOT", _state);
        }

        public void Dispose()
        {
            Directory.Delete(_state, true);
        }

        [Fact]
        public void AutoUpgradePageSavesTheCheckboxAsVbrAutoUpgrade()
        {
            // Version 9.5.0.1038 under this upgrade code is what makes the page show.
            File.WriteAllText(Path.Combine(_state, "products"),
                "{D3A6C7B1-1111-4F4E-9A0B-0C1D2E3F4A5B}|{546BF212-A131-437F-9582-E30D933C1F4F}|VersionString=9.5.0.1038\n");
            Dictionary<string, string> properties = new Dictionary<string, string> { { "VBR_AUTO_UPGRADE", "1" } };
            DialogManager dialogs = new DialogManager();
            // The page reads and writes this dictionary; "1" shows as a checked box.
            dialogs.SetDialogData(properties, null, null);
            CustomDialogBase page = new VbrDialogs.Controller().GetDialogs()[0];
            dialogs.AddDialog(page);

            // -1 means before the first page; 0 means the page is shown.
            Assert.Equal(0, dialogs.GetNextIndex(-1, 0));
            CheckBox check = (CheckBox)page.Controls.Find("checkAutoUpgrade", true)[0];
            Assert.True(check.Checked);

            check.Checked = false;
            Assert.True(dialogs.CheckDialog(0));
            // Unchecked is saved as an empty string, not "0".
            Assert.Equal("", properties["VBR_AUTO_UPGRADE"]);
        }

        [Fact]
        public void AutoUpgradePageIsSkippedWithoutTheServerProduct()
        {
            File.WriteAllText(Path.Combine(_state, "products"),
                "{D3A6C7B1-1111-4F4E-9A0B-0C1D2E3F4A5B}|{546BF212-A131-437F-9582-E30D933C1F4F}|VersionString=9.0.0.902\n");
            DialogManager dialogs = new DialogManager();
            dialogs.AddDialog(new VbrDialogs.Controller().GetDialogs()[0]);

            Assert.Equal(-1, dialogs.GetNextIndex(-1, 0));
        }
    }
}
