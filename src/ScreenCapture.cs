/*
 * Copies a screen rectangle into a Bitmap through native device-context and GDI handle calls, then
 * releases those handles.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

public static class ScreenCapture
{
    // 根据矩形截取屏幕图片
    public static Bitmap CaptureRegion(Rectangle value)
    {
        // A zero or negative width or height returns null, so callers must check the result.
        if (value.Height > 0 && value.Width > 0)
        {
            IntPtr dc = DeviceContextHelper.dmx();
            IntPtr p = DeviceContextHelper.dmx(dc);
            IntPtr h = NativeGdi.jru(p);
            IntPtr hbitmap = NativeGdi.jru(p, value.Width, value.Height);
            IntPtr ho = NativeGdi.jru(h, hbitmap);
            NativeGdi.jru(h, 0, 0, value.Width, value.Height, p, value.Left, value.Top, 0xcc0020);
            NativeGdi.jru(h, ho);
            NativeGdi.lkl(h);
            DeviceContextHelper.dmx(dc, p);
            // The Bitmap is created from the handle before the handle is passed to NativeGdi.jrv,
            // so the returned image does not depend on it.
            Bitmap image = Image.FromHbitmap(hbitmap);
            NativeGdi.jrv(hbitmap);
            return image;
        }
        return null;
    }
}
