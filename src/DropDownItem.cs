using System.Windows.Forms;

/// <summary>
/// One entry of a DropDownButton2's list.
/// </summary>
public sealed class DropDownItem : ToolStripMenuItem
{
}
