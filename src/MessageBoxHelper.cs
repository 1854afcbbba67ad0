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
}
