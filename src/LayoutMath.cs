using System.Drawing;

/// <summary>
/// Scales text-block coordinates from image pixels to the size the preview shows the image at.
/// </summary>
public static class LayoutMath
{
    /// <summary>
    /// Each field is scaled and truncated on its own: X 3 and width 3 at 0.5 give 1 and 1, a right
    /// edge of 2 where 3 would be exact.
    /// </summary>
    public static Rectangle Scale(Rectangle bounds, TextBlock block, double scale)
    {
        return new Rectangle(Scale(bounds.X, block, scale), Scale(bounds.Y, block, scale), Scale(bounds.Width, block, scale), Scale(bounds.Height, block, scale));
    }

    public static int Scale(int value, TextBlock block, double scale)
    {
        // The cast truncates toward zero, so 101 at scale 0.5 gives 50.
        return (int)(value * scale);
    }
}
