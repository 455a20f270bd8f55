using System.Windows.Forms;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// List view with the explorer look the product's restore lists use.
    /// </summary>
    public class ListViewExplorer : ListView
    {
        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        public bool EnableSubItemsImages { get; set; }
        public bool ExplorerTheme { get; set; }

        public ImageList SmallImages
        {
            get { return SmallImageList; }
            set { SmallImageList = value; }
        }
    }
}
