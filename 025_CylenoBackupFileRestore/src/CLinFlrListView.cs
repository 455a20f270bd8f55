/*
 * Virtual list view that shows ESX file system entries in the restore UI.
 */
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.EsxManager;
using Cyleno.Backup.FileRestore;
using Cyleno.Backup.UI.Common;

namespace Cyleno.Backup.FileRestore
{
    public class CLinFlrListView : CVirtualListView<ESXFileSystemInfo>
    {
    }
}
