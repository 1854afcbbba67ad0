using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The list of a FlatDropDownButton; SelectedMenuItem is the item last marked as selected.
/// </summary>
public sealed class DropDownMenu : ContextMenuStrip
{
    public ToolStripMenuItem SelectedMenuItem;

    /// <summary>
    /// Opens the list under the button, as wide as the button.
    /// </summary>
    public void ShowUnderButton(Control button, bool isActive, bool isPressed, bool isChecked)
    {
        // Opens only when active, checked and holding items; otherwise the call does nothing.
        if (!isActive || !isChecked || Items.Count == 0)
        {
            return;
        }
        MinimumSize = new Size(button.Width, 0);
        Show(button, new Point(0, button.Height));
    }
}
