using System;
using System.Drawing;

/// <summary>
/// Scales a size given at 96 dpi to the screen's dpi.
/// </summary>
public static class DpiHelper
{
    private static float scale;

    public static int ScaleByDpi(int value)
    {
        // The scale is read once and cached. The cast below truncates, so 25 at 120 dpi gives 31.
        if (scale == 0f)
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                scale = graphics.DpiX / 96f;
            }
        }
        return (int)(value * scale);
    }
}
