using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class NativeScreenCapture
{
    [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
    public static extern IntPtr GetDesktopWindow();

    [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
    public static extern IntPtr GetWindowDC(IntPtr p0);

    [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC")]
    public static extern IntPtr CreateCompatibleDC(IntPtr p0);

    [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleBitmap")]
    public static extern IntPtr CreateCompatibleBitmap(IntPtr p0, int p1, int p2);

    [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
    public static extern IntPtr SelectObject(IntPtr p0, IntPtr p1);

    [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
    public static extern bool BitBlt(IntPtr p0, int p1, int p2, int p3, int p4, IntPtr p5, int p6, int p7, CopyPixelOperation p8);

    [DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
    public static extern bool DeleteDC(IntPtr p0);

    [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
    public static extern int ReleaseDC(IntPtr p0, IntPtr p1);

    [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
    public static extern bool DeleteObject(IntPtr p0);

    public Bitmap Capture(Rectangle region)
    {
        Rectangle rect = new Rectangle(region.X, region.Y, region.Width, region.Height);
        Bitmap result = this.CaptureDesktopRegion(rect);
        return result;
    }

    public Bitmap CaptureScreen()
    {
        return this.Capture(SystemInformation.VirtualScreen);
    }

    private Bitmap CaptureDesktopRegion(Rectangle region)
    {
        return (Bitmap)this.CaptureWindowRegion(NativeScreenCapture.GetDesktopWindow(), region);
    }

    private Image CaptureWindowRegion(IntPtr window, Rectangle region)
    {
        bool flag = region.Width == 0 || region.Height == 0;
        Image result;
        if (flag)
        {
            result = null;
        }
        else
        {
            IntPtr p0 = NativeScreenCapture.GetWindowDC(window);
            IntPtr intPtr = NativeScreenCapture.CreateCompatibleDC(p0);
            IntPtr intPtr2 = NativeScreenCapture.CreateCompatibleBitmap(p0, region.Width, region.Height);
            IntPtr hgdiobj = NativeScreenCapture.SelectObject(intPtr, intPtr2);
            NativeScreenCapture.BitBlt(intPtr, 0, 0, region.Width, region.Height, p0, region.X, region.Y, CopyPixelOperation.SourceCopy | CopyPixelOperation.CaptureBlt);
            NativeScreenCapture.SelectObject(intPtr, hgdiobj);
            NativeScreenCapture.DeleteDC(intPtr);
            NativeScreenCapture.ReleaseDC(window, p0);
            Image image = Image.FromHbitmap(intPtr2);
            NativeScreenCapture.DeleteObject(intPtr2);
            result = image;
        }
        return result;
    }
}
