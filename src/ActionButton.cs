using System.Windows.Forms;

/// <summary>
/// Flat button made by ControlFactory for the account and input dialogs.
/// </summary>
public sealed class ActionButton : Button
{
    public ActionButton()
    {
        FlatStyle = FlatStyle.Flat;
        // Flat with a zero border, so only the back and fore colours mark the button.
        FlatAppearance.BorderSize = 0;
        Cursor = Cursors.Hand;
    }
}
