using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Hands a press on a control to its window as a press on the caption, so dragging the control
/// moves the window.
/// </summary>
public static class ControlExtensions
{
    [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
    private static extern bool ReleaseCapture();

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    public static void ForwardMouseDown(Control control, Point location)
    {
        Form form = control.FindForm();
        // PointToScreen turns the press point into screen space, which the caption message expects
        // in lParam.
        Point point = control.PointToScreen(location);
        try
        {
            // Without releasing the capture first, the control keeps the mouse and the window
            // would not start its own move.
            ReleaseCapture();
            // 0xA1 is WM_NCLBUTTONDOWN and 2 is HTCAPTION; lParam carries the screen point.
            SendMessage(form.Handle, 0xA1, (IntPtr)2, (IntPtr)((point.Y << 16) | (point.X & 0xFFFF)));
        }
        catch (DllNotFoundException) { }
        catch (EntryPointNotFoundException) { }
    }
}
