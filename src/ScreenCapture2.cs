using System;
using System.Drawing;

public static class ScreenCapture2
{
    public static Bitmap CaptureRegion(Rectangle region)
    {
        if (region.Height <= 0 || region.Width <= 0)
        {
            return null;
        }
        IntPtr intPtr = DeviceContext.GetDesktopWindow();
        IntPtr intPtr2 = DeviceContext.GetWindowDC(intPtr);
        IntPtr intPtr3 = GdiNative.CreateCompatibleDC(intPtr2);
        IntPtr intPtr4 = GdiNative.CreateCompatibleBitmap(intPtr2, region.Width, region.Height);
        IntPtr hgdiobj = GdiNative.SelectObject(intPtr3, intPtr4);
        GdiNative.BitBlt(intPtr3, 0, 0, region.Width, region.Height, intPtr2, region.Left, region.Top, (int)CopyPixelOperation.SourceCopy);
        GdiNative.SelectObject(intPtr3, hgdiobj);
        GdiNative.DeleteDC(intPtr3);
        DeviceContext.ReleaseDC(intPtr, intPtr2);
        Bitmap result = Image.FromHbitmap(intPtr4);
        GdiNative.DeleteObject(intPtr4);
        return result;
    }
}
