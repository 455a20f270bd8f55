/*
 * Lets the user pick a VMware resource pool under a host and keeps both the pool's display name
 * and its reference. Init builds the root item from the host and stores the hierarchy cache; until
 * Init runs, the Choose button does nothing. Choosing opens the selector, and only a successful
 * pick overwrites the name in the read-only text box and the reference together.
 * CResourcePoolResolver separately finds the resource pool of the cluster that holds a given host.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.Core.Infrastructure;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Controls;
using Cyleno.Backup.UI.HierarchyObjectsSelectors;

namespace Cyleno.Backup.FileRestore
{
   public class ResourcePoolCtrl : UserControl
   {
      private IViItem _rootItem;
      private CHierarchyCache _hierarchyCache;
      /// <summary>
      /// Set together with the text box, so the name shown and this reference describe the same
      /// pool.
      /// </summary>
      private string _resourcePoolRef;
      private IContainer components;
      private DefaultLabel _lblResourcePool;
      private DefaultButton _btnChoose;
      private DefaultTextBox _txtResourcePool;
      private TableLayoutPanel tableLayoutPanel1;

      public ResourcePoolCtrl()
      {
         InitializeComponent();
         _rootItem = null;
      }

      public void Init(CDBHost hostInfo, string resourcePoolName, string resourcePoolRef,
         CHierarchyCache hierarchyCache)
      {
         var root = new CHost(hostInfo);
         _rootItem = CItemCreator.CreateViItem(root, string.Empty);
         _hierarchyCache = hierarchyCache;
         SetResourcePool(resourcePoolName, resourcePoolRef);
      }

      private void SetResourcePool(string resourcePoolName, string resourcePoolRef)
      {
         _txtResourcePool.Text = resourcePoolName;
         _resourcePoolRef = resourcePoolRef;
      }

      public string ResourcePoolRef => _resourcePoolRef;

      public string ResourcePoolName => _txtResourcePool.Text;

      private void Choose()
      {
         if (_rootItem == null)
            return;

         IViItem resourcePool;
         if (CViResourcePoolSelector.TryGetResourcePool(_rootItem, _hierarchyCache, out resourcePool))
            SetResourcePool(resourcePool.Name, resourcePool.Reference);
      }

      private void _btnChoose_Click(object sender, EventArgs e)
      {
         try
         {
            Choose();
         }
         catch (Exception ex)
         {
            // Errors from the selector are shown to the user instead of escaping the click
            // handler.
            CCatcher.Show(ex, null);
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         _lblResourcePool = new DefaultLabel();
         _btnChoose = new DefaultButton();
         _txtResourcePool = new DefaultTextBox();
         tableLayoutPanel1 = new TableLayoutPanel();
         tableLayoutPanel1.SuspendLayout();
         SuspendLayout();
         // 
         // _lblResourcePool
         // 
         _lblResourcePool.AutoEllipsis = true;
         _lblResourcePool.AutoSize = true;
         _lblResourcePool.Dock = DockStyle.Fill;
         _lblResourcePool.Font = new Font("Segoe UI", 9F);
         _lblResourcePool.FontStyle = FontStyle.Regular;
         _lblResourcePool.IsBolt = false;
         _lblResourcePool.IsItalic = false;
         _lblResourcePool.Location = new Point(0, 0);
         _lblResourcePool.Margin = new Padding(0);
         _lblResourcePool.Name = "_lblResourcePool";
         _lblResourcePool.Size = new Size(258, 15);
         _lblResourcePool.TabIndex = 17;
         _lblResourcePool.Text = "Resource pool:";
         _lblResourcePool.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // _btnChoose
         // 
         _btnChoose.AutoSize = true;
         _btnChoose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         _btnChoose.Dock = DockStyle.Fill;
         _btnChoose.Font = new Font("Segoe UI", 9F);
         _btnChoose.Location = new Point(261, 18);
         _btnChoose.Margin = new Padding(3, 3, 0, 3);
         _btnChoose.MaximumSize = new Size(0, 25);
         _btnChoose.MinimumSize = new Size(80, 25);
         _btnChoose.Name = "_btnChoose";
         _btnChoose.Size = new Size(80, 25);
         _btnChoose.TabIndex = 16;
         _btnChoose.Text = "Choo&se...";
         _btnChoose.UseVisualStyleBackColor = true;
         _btnChoose.Click += _btnChoose_Click;
         // 
         // _txtResourcePool
         // 
         _txtResourcePool.Dock = DockStyle.Fill;
         _txtResourcePool.Font = new Font("Segoe UI", 9F);
         _txtResourcePool.Location = new Point(3, 19);
         _txtResourcePool.Margin = new Padding(3, 4, 3, 2);
         _txtResourcePool.Name = "_txtResourcePool";
         _txtResourcePool.ReadOnly = true;
         _txtResourcePool.Size = new Size(252, 23);
         _txtResourcePool.TabIndex = 15;
         // 
         // tableLayoutPanel1
         // 
         tableLayoutPanel1.AutoSize = true;
         tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         tableLayoutPanel1.ColumnCount = 2;
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.Controls.Add(_txtResourcePool, 0, 1);
         tableLayoutPanel1.Controls.Add(_btnChoose, 1, 1);
         tableLayoutPanel1.Controls.Add(_lblResourcePool, 0, 0);
         tableLayoutPanel1.Dock = DockStyle.Fill;
         tableLayoutPanel1.Location = new Point(0, 0);
         tableLayoutPanel1.Margin = new Padding(0);
         tableLayoutPanel1.Name = "tableLayoutPanel1";
         tableLayoutPanel1.RowCount = 3;
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.Size = new Size(341, 46);
         tableLayoutPanel1.TabIndex = 18;
         // 
         // ResourcePoolCtrl
         // 
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         AutoSize = true;
         AutoSizeMode = AutoSizeMode.GrowAndShrink;
         Controls.Add(tableLayoutPanel1);
         Name = "ResourcePoolCtrl";
         Size = new Size(341, 46);
         tableLayoutPanel1.ResumeLayout(false);
         tableLayoutPanel1.PerformLayout();
         ResumeLayout(false);
         PerformLayout();
      }
   }

   public class CResourcePoolResolver
   {
      /// <summary>
      /// Finds the host by reference in the hosts-and-VMs view of the connection host's hierarchy
      /// and walks up to its parent cluster. It then looks up that cluster again in the
      /// resource-pools view and returns the pool read from there.
      /// </summary>
      public static ViSoap.ResourcePool Resolve(CDBHost hostInfo, CHierarchyCache hierarchyCache)
      {
         CDBHost connHost = CHost.GetSoapConnHost(hostInfo).Info;
         var hierarchy = hierarchyCache.Get(connHost);
         var node = hierarchy.HostsAndVms();
         var selectedHost = (ViSoap.HostSystem) node.GetChild(hostInfo.Reference, ViSoap.CEntity.EType.HostSystem, true);

         var cluster = ViSoap.CHierarchyHelper.GetParentCluster(node, selectedHost);

         var resourcePoolEntity = hierarchy.ResourcePoolsAndVms();
         cluster = (ViSoap.ComputeResource) resourcePoolEntity.GetChild(cluster.Ref, cluster.Type, true);

         return cluster.ResourcePool;
      }
   }
}
