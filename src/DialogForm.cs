using System.Windows.Forms;

/// <summary>
/// Empty modal window opened by DialogHelper.ShowHiddenDialog.
/// </summary>
internal sealed class DialogForm : Form
{
    public DialogForm()
    {
        // Without a border or taskbar button, only the window's client area shows.
        FormBorderStyle = FormBorderStyle.None;
        ShowInTaskbar = false;
    }
}
