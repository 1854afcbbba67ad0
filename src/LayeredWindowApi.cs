using System;
using System.Runtime.InteropServices;

/// <summary>
/// user32 and gdi32 calls that put a 32-bit bitmap with alpha on a layered window.
/// </summary>
internal static class LayeredWindowApi
{
    /// <summary>
    /// Sequential layout matches the native POINT: two 32-bit ints, x then y.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativePoint
    {
        public int X;

        public int Y;

        public NativePoint(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// Sequential layout matches the native SIZE: width then height as 32-bit ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeSize
    {
        public int Width;

        public int Height;

        public NativeSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    /// <summary>
    /// Pack = 1 keeps the four bytes in native BLENDFUNCTION order, four bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BlendFunction
    {
        public byte BlendOp;

        public byte BlendFlags;

        public byte SourceConstantAlpha;

        public byte AlphaFormat;
    }

    /// <summary>
    /// SetLastError lets Marshal.GetLastWin32Error report the cause when this returns false.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref NativePoint pptDst, ref NativeSize psize, IntPtr hdcSrc, ref NativePoint pprSrc, int crKey, ref BlendFunction pblend, int dwFlags);

    /// <summary>
    /// Each DC from GetDC goes back through ReleaseDC, while a DC from CreateCompatibleDC goes
    /// through DeleteDC.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr GetDC(IntPtr hWnd);

    [DllImport("user32.dll")]
    public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("gdi32.dll")]
    public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

    [DllImport("gdi32.dll")]
    public static extern bool DeleteDC(IntPtr hdc);

    /// <summary>
    /// Returns the previously selected object, which is selected back before the DC is deleted.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

    [DllImport("gdi32.dll")]
    public static extern bool DeleteObject(IntPtr hObject);
}
