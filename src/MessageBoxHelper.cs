using System.Windows.Forms;

/// <summary>
/// Message boxes shown to the user.
/// </summary>
public static class MessageBoxHelper
{
    public static void ShowMessage(string text, string caption)
    {
        MessageBox.Show(text, caption);
    }

    /// <summary>
    /// Puts the text and its HTML form on the clipboard.
    /// </summary>
    public static void CopyTextAndHtml(string text, string html)
    {
        DataObject data = new DataObject();
        data.SetData(DataFormats.UnicodeText, text);
        data.SetData(DataFormats.Html, html);
        // Both formats share one data object, and true keeps it on the clipboard after the process
        // exits.
        Clipboard.SetDataObject(data, true);
    }
}
