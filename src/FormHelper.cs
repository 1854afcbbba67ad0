using System.Windows.Forms;

/// <summary>
/// Readies a window before it opens a dialog or a child window over itself.
/// </summary>
public static class FormHelper
{
    /// <summary>
    /// A minimized window is restored and brought forward, so what opens next shows over it.
    /// </summary>
    public static void Prepare(Form form)
    {
        if (form.WindowState == FormWindowState.Minimized)
        {
            form.WindowState = FormWindowState.Normal;
        }
        form.Activate();
    }
}
