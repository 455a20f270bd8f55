using System;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.FileRestore;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Explorer;
using Xunit;
using static Security.Tests.FileRestore.FlrTestEnv;

namespace Security.Tests.FileRestore
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so they do not overlap on Informer and
    /// the shared data folder.
    /// </summary>
    [Collection("FileRestore")]
    public class LinFlrWizardTests
    {
        [Fact]
        public void FreeLaunch_StartsOnVmPage_NeedsVm_ChoosingVmFillsPointsAndSanVmSwitchesToReadyAndLog()
        {
            // Started with no arguments, the VM page leads and the layout ends on the appliance
            // page.
            using (var wizard = Start())
            {
                Assert.Equal(new[] { "Virtual Machine", "Restore Point", "Reason", "Helper Appliance" }, Titles(wizard));
                // Next refuses to move while no VM is chosen and reports the reason through
                // Informer.
                Assert.False(Next(wizard));
                Assert.Equal(Cyleno.Backup.FileRestore.Properties.Resources.e_VMNotSelected, Informer.LastMessage);

                var vmPage = Field<ExplorerVMPage>(wizard, "_wpcVirtualMachines");
                vmPage.SelectVm(CObjectOibs.Get(new Guid(Backup1), new Guid(Web01), Guid.Empty));
                Assert.True(Next(wizard));
                var points = Points(Field<FexRestorePointPage>(wizard, "_wpcRestorePoints"));
                // The order is part of the check: the point ending in 2 is listed before the one
                // ending in 1.
                Assert.Equal(new[] { "33333333-0000-0000-0000-000000000002", "33333333-0000-0000-0000-000000000001" }, points.Select(p => p.Id.ToString()));

                // Choosing a VM from the SAN backup rebuilds the page list at once, with no Next:
                // the appliance page gives way to Ready and Restore.
                vmPage.SelectVm(CObjectOibs.Get(new Guid(SanBackup), new Guid(App01), Guid.Empty));
                Assert.Equal(new[] { "Virtual Machine", "Restore Point", "Reason", "Ready", "Restore" }, Titles(wizard));
            }
        }

        [Fact]
        public void VmGiven_StartsOnRestorePoint_NeedsPoint()
        {
            // VBRFreeContext=false with a backup and VM id drops the VM page.
            using (var wizard = Start("VBRFreeContext=false", "VBRBackupId=" + Backup1, "VBRHierarchyObjId=" + Web01))
            {
                Assert.Equal(new[] { "Restore Point", "Reason", "Helper Appliance" }, Titles(wizard));
                Assert.Equal("Restore Point", Current(wizard));
                Assert.False(Next(wizard));
                Assert.Equal(Cyleno.Backup.FileRestore.Properties.Resources.e_RPNotSelected, Informer.LastMessage);

                var page = Field<FexRestorePointPage>(wizard, "_wpcRestorePoints");
                SelectPoint(page, Points(page)[0]);
                Assert.True(Next(wizard));
                Assert.Equal("Reason", Current(wizard));
            }
        }

        [Fact]
        public void SanLayouts_VmWithSanLastPointEndsWithReadyAndLog_SanPointOpensOnReady()
        {
            // Without VBROibId the SAN layout still starts at Restore Point and has no appliance
            // page.
            using (var wizard = Start("VBRFreeContext=false", "VBRBackupId=" + SanBackup, "VBRHierarchyObjId=" + App01))
                Assert.Equal(new[] { "Restore Point", "Reason", "Ready", "Restore" }, Titles(wizard));

            // Also passing the point id drops the Restore Point page, and the wizard opens on
            // Ready.
            using (var wizard = Start("VBRFreeContext=false", "VBRBackupId=" + SanBackup, "VBRHierarchyObjId=" + App01,
                "VBROibId=33333333-0000-0000-0000-000000000006"))
            {
                Assert.Equal(new[] { "Reason", "Ready", "Restore" }, Titles(wizard));
                Assert.Equal("Ready", Current(wizard));
                // Both the VM name and the host must reach the Ready page's summary label.
                var summary = Field<Label>(Field<HpReadyToApplyPage>(wizard, "_wpcHpReadyToApplyPage"), "_summary").Text;
                Assert.Contains("app01", summary);
                Assert.Contains("esx01.lab.local", summary);
            }
        }

        [Fact]
        public void AppliancePage_ShowsInventoryHostPoolsNetworks_StaticIpFieldsFollowCheckbox()
        {
            using (var wizard = Start("VBRFreeContext=false", "VBRBackupId=" + Backup1, "VBRHierarchyObjId=" + Web01))
            {
                var page = Field<FexRestorePointPage>(wizard, "_wpcRestorePoints");
                SelectPoint(page, Points(page)[0]);
                Assert.True(Next(wizard));
                // Two steps: Restore Point to Reason, then Reason to Helper Appliance.
                Assert.True(Next(wizard));
                Assert.Equal("Helper Appliance", Current(wizard));

                var appliance = Field<AppliancePlatformCtrl>(wizard, "_wpcAppliancePlatformCtrl");
                var host = Field<ComboBox>(appliance, "_host");
                var network = Field<ComboBox>(appliance, "_network");
                Assert.Equal("esx01.lab.local", host.SelectedItem.ToString());
                Assert.Equal(new[] { "esx01.lab.local" }, host.Items.Cast<object>().Select(h => h.ToString()));
                Assert.Equal(new[] { "VM Network", "Backup Network" }, network.Items.Cast<object>().Select(n => n.ToString()));
                Assert.True(Field<ResourcePoolCtrl>(appliance, "_pool").Visible);

                var controller = Field<LinFlrController>(wizard, "_controller");
                // Choosing a combo box item writes through to the controller without any Next.
                network.SelectedIndex = 1;
                Assert.Equal("Backup Network", controller.ApplianceNetworkInfo.Name);
                var ip = Field<TextBox>(appliance, "_ip");
                // The IP box stays disabled until the static-IP checkbox is checked.
                Assert.False(ip.Enabled);
                Field<CheckBox>(appliance, "_useStaticIp").Checked = true;
                ip.Text = "10.0.0.50";
                Assert.True(ip.Enabled);
                Assert.True(controller.UseStaticIp);
                Assert.Equal("10.0.0.50", controller.StaticIp);
            }
        }
    }
}
