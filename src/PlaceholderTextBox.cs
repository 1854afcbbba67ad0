using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Text box that shows a grey hint while it is empty and not focused. GetCurrentText never
/// returns the hint.
/// </summary>
public sealed class PlaceholderTextBox : TextBox
{
    private readonly string placeholder;
    private readonly bool password;
    private bool showingPlaceholder;
    private Color textColor;

    public PlaceholderTextBox(string placeholder, bool password)
    {
        this.placeholder = placeholder;
        this.password = password;
        textColor = ForeColor;
        ShowPlaceholder();
    }

    public string GetCurrentText()
    {
        return showingPlaceholder ? string.Empty : Text;
    }

    private void ShowPlaceholder()
    {
        showingPlaceholder = true;
        UseSystemPasswordChar = false;
        ForeColor = Color.Gray;
        Text = placeholder;
    }

    protected override void OnEnter(EventArgs e)
    {
        if (showingPlaceholder)
        {
            showingPlaceholder = false;
            Text = string.Empty;
            ForeColor = textColor;
            UseSystemPasswordChar = password;
        }
        base.OnEnter(e);
    }

    protected override void OnLeave(EventArgs e)
    {
        if (Text.Length == 0)
        {
            ShowPlaceholder();
        }
        base.OnLeave(e);
    }
}
