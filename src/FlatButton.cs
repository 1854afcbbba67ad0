using System.Windows.Forms;

/// <summary>
/// Button drawn flat, without the system border.
/// </summary>
public sealed class FlatButton : Button
{
    public FlatButton()
    {
        FlatStyle = FlatStyle.Flat;
        // A zero size removes the line that Flat style draws around the button.
        FlatAppearance.BorderSize = 0;
    }
}
