using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Toolbar picture button that shows its active state with a darker background.
/// </summary>
public sealed class IconPictureBox : PictureBox
{
    private bool isChecked;

    public void SetDarkTheme(bool dark)
    {
        BackColor = dark ? Color.FromArgb(210, 210, 210) : Color.Transparent;
    }

    public void SetChecked(bool value)
    {
        isChecked = value;
        // Checking reuses the dark-theme background, so it replaces whatever SetDarkTheme set
        // before, and unchecking makes it transparent.
        SetDarkTheme(value);
    }
}
