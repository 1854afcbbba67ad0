/*
 * Copies a Bitmap onto a Graphics surface at its origin through raw GDI. The bitmap is turned into
 * a GDI bitmap, selected into a memory device context compatible with the target, and blitted at
 * full size with the given raster-operation code.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

public static class GdiHelper
{
    [DllImport("gdi32.dll")]
    public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

    [DllImport("gdi32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
    public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

    [DllImport("gdi32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
    public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hgdiobj);

    [DllImport("gdi32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
    public static extern bool DeleteDC(IntPtr hDC);

    [DllImport("gdi32.dll")]
    public static extern bool DeleteObject(IntPtr hObject);

    public static void DrawBitmap(Bitmap bitmap, Graphics destGraph)
    {
        IntPtr hdc = destGraph.GetHdc();
        IntPtr intPtr = CreateCompatibleDC(hdc);
        IntPtr intPtr2 = bitmap.GetHbitmap();
        SelectObject(intPtr, intPtr2);
        BitBlt(hdc, 0, 0, bitmap.Width, bitmap.Height, intPtr, 0, 0, 13369376);
        // The memory DC is deleted before the GDI bitmap because the bitmap is still selected into
        // it. The Graphics HDC is released last; until then the Graphics object cannot be drawn
        // on.
        DeleteDC(intPtr);
        DeleteObject(intPtr2);
        destGraph.ReleaseHdc(hdc);
    }
}
