using System.Windows.Forms;

/// <summary>
/// One entry of a FlatDropDownButton's list.
/// </summary>
public sealed class DropDownItem : ToolStripMenuItem
{
}
