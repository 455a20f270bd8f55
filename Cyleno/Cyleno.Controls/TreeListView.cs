namespace Cyleno.Controls.TreeListView
{
    /// <summary>
    /// Whether the tree list lets more than one row be selected.
    /// </summary>
    public enum EMultiSelect
    {
        Disabled,
        Enabled
    }
}
