using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

public static partial class ShellExtensions
{
    /// <summary>
    /// Shows the error's message.
    /// </summary>
    public static void ShowInfoMessage(System.Exception ex)
    {
        // A null exception throws NullReferenceException here instead of showing a box.
        ShowInfoMessage(ex.Message);
    }

    /// <summary>
    /// Asks the user to confirm; true when OK is chosen.
    /// </summary>
    public static bool ConfirmOkCancel(string text)
    {
        // Closing the box with Esc or the title bar button returns Cancel, so it counts as false.
        return MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
    }

    /// <summary>
    /// Opens a file or folder with the program the system associates with it.
    /// </summary>
    public static void StartProcess(string path)
    {
        Process.Start(path);
    }

    /// <summary>
    /// The width of the text in the control's font.
    /// </summary>
    public static int MeasureTextWidth(string text, Control control)
    {
        return TextRenderer.MeasureText(text, control.Font).Width;
    }

    /// <summary>
    /// Turns on double buffering for the control and every control inside it.
    /// </summary>
    public static void EnableDoubleBufferingRecursive(Control control)
    {
        // DoubleBuffered is a protected property of Control, so it can only be set from outside
        // through reflection.
        typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, true, null);
        foreach (Control child in control.Controls)
        {
            // Recursion reaches nested controls at any depth, but only those present now; controls
            // added later keep their own setting.
            EnableDoubleBufferingRecursive(child);
        }
    }
}
