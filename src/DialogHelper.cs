/*
 * Shows a DialogForm modally but fully transparent, blocking until closed.
 */
using System.Windows.Forms;

internal static class DialogHelper
{
    public static void ShowHiddenDialog()
    {
        DialogForm fm = new DialogForm();
        fm.Opacity = 0;
        fm.ShowDialog();
    }
}
