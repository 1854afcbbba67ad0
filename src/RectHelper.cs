using System.Drawing;

/// <summary>
/// Screen grabs of a fixed rectangle.
/// </summary>
public static class RectHelper
{
    /// <summary>
    /// Copies the screen area of the given size whose top-left corner is at (left, top).
    /// </summary>
    public static Image CaptureRegion(Size size, int left, int top)
    {
        Bitmap bitmap = new Bitmap(size.Width, size.Height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.CopyFromScreen(left, top, 0, 0, size);
        }
        return bitmap;
    }
}
