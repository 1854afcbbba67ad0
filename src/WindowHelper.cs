using System.Windows.Forms;

/// <summary>
/// Window placement helpers.
/// </summary>
public static partial class WindowHelper
{
    /// <summary>
    /// Keeps the form above other windows and active, so a dialog it opens shows in front.
    /// </summary>
    public static void SetTopMost(Form form)
    {
        form.TopMost = true;
        form.Activate();
    }
}
