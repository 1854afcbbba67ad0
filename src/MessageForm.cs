using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Window showing a text taken from the clipboard or a capture, with the id of its history entry.
/// </summary>
public sealed class MessageForm : Form
{
    /// <summary>
    /// True when the text came from a capture rather than from the clipboard.
    /// </summary>
    public bool IsTextEntry;

    private TextBox textBox;

    private string entryId;

    /// <summary>
    /// The text box fills the whole client area, so the form size alone sets the text area.
    /// </summary>
    public MessageForm()
    {
        textBox = new TextBox();
        textBox.Multiline = true;
        textBox.ScrollBars = ScrollBars.Vertical;
        textBox.Dock = DockStyle.Fill;
        Controls.Add(textBox);
        ClientSize = new Size(DpiHelper.ScaleByDpi(400), DpiHelper.ScaleByDpi(300));
        StartPosition = FormStartPosition.CenterScreen;
    }

    /// <summary>
    /// Replaces the whole text and the id together; IsTextEntry is left as the caller set it.
    /// </summary>
    public void SetContent(string text, string id)
    {
        textBox.Text = text;
        entryId = id;
    }
}
