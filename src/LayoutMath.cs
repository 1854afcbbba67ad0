using System.Drawing;

/// <summary>
/// Scales text-block coordinates from image pixels to the size the preview shows the image at.
/// </summary>
public static class LayoutMath
{
    public static Rectangle dpf(Rectangle bounds, TextBlock block, double scale)
    {
        return new Rectangle(dpf(bounds.X, block, scale), dpf(bounds.Y, block, scale), dpf(bounds.Width, block, scale), dpf(bounds.Height, block, scale));
    }

    public static int dpf(int value, TextBlock block, double scale)
    {
        return (int)(value * scale);
    }
}
