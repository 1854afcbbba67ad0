using System.Windows.Forms;

public static partial class ShellExtensions
{
    /// <summary>
    /// Puts the text on the clipboard; empty text leaves the clipboard as it is.
    /// </summary>
    public static void InvokeOnUiAction(string text)
    {
        // Clipboard.SetText rejects null or empty text, so those are skipped.
        if (!string.IsNullOrEmpty(text))
        {
            Clipboard.SetText(text);
        }
    }
}
