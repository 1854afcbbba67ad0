using System;
using System.Runtime.InteropServices;

/// <summary>
/// user32 window style and placement calls.
/// </summary>
public static class NativeWindowMethods
{
    /// <summary>
    /// GetWindowLong and SetWindowLong take and return 32-bit values; nIndex picks the window
    /// field, such as the style.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
    public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
    public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    [DllImport("user32.dll", EntryPoint = "MoveWindow")]
    public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRefresh);
}
