using System.Windows.Forms;

/// <summary>
/// Readies the window a control sits on before it opens a dialog or a child window over itself.
/// </summary>
public static class FormHelper
{
    /// <summary>
    /// A minimized window is restored and brought forward, so what opens next shows over it.
    /// </summary>
    public static void Prepare(Control control)
    {
        Form form = control.FindForm();
        // A control not yet placed on a form has no form, and nothing changes.
        if (form == null)
        {
            return;
        }
        if (form.WindowState == FormWindowState.Minimized)
        {
            form.WindowState = FormWindowState.Normal;
        }
        // Activate runs whether or not the window was minimized.
        form.Activate();
    }
}
