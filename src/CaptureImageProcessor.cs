using System.Drawing;
using System.Drawing.Imaging;

/// <summary>
/// Processing applied to a captured image before it is handed on.
/// </summary>
public static class CaptureImageProcessor
{
    /// <summary>
    /// Cuts away the rows and columns along the edges that hold only the top-left pixel's colour.
    /// An image of that one colour is returned whole.
    /// </summary>
    public static Image AutoCrop(Image image)
    {
        // Works on a copy, so the caller's image is never changed.
        Bitmap bitmap = new Bitmap(image);
        Color border = bitmap.GetPixel(0, 0);
        int left = 0;
        int top = 0;
        int right = bitmap.Width - 1;
        int bottom = bitmap.Height - 1;
        // top may pass bottom here when every row matches. That case is caught below and the whole
        // copy is returned.
        while (top <= bottom && IsRowOf(bitmap, top, border))
        {
            top++;
        }
        while (bottom > top && IsRowOf(bitmap, bottom, border))
        {
            bottom--;
        }
        // Columns are tested only between top and bottom, so rows already cut away do not count.
        while (left <= right && IsColumnOf(bitmap, left, top, bottom, border))
        {
            left++;
        }
        while (right > left && IsColumnOf(bitmap, right, top, bottom, border))
        {
            right--;
        }
        if (top > bottom || left > right)
        {
            return bitmap;
        }
        // Both ends are inclusive: left 2 and right 97 give a width of 96.
        Bitmap result = bitmap.Clone(new Rectangle(left, top, right - left + 1, bottom - top + 1), bitmap.PixelFormat);
        bitmap.Dispose();
        return result;
    }

    /// <summary>
    /// A grey, contrast-stretched copy for recognition.
    /// </summary>
    public static Image Enhance(Image image)
    {
        Bitmap result = new Bitmap(image.Width, image.Height);
        // The grey weights sum to 1.5 with a -0.25 offset. Mid grey 0.5 stays 0.5, while input
        // below about 0.17 clips to black and input above about 0.83 clips to white.
        ColorMatrix matrix = new ColorMatrix(new float[][]
        {
            new float[] { 0.45f, 0.45f, 0.45f, 0, 0 },
            new float[] { 0.88f, 0.88f, 0.88f, 0, 0 },
            new float[] { 0.17f, 0.17f, 0.17f, 0, 0 },
            new float[] { 0, 0, 0, 1, 0 },
            new float[] { -0.25f, -0.25f, -0.25f, 0, 1 }
        });
        using (ImageAttributes attributes = new ImageAttributes())
        using (Graphics graphics = Graphics.FromImage(result))
        {
            attributes.SetColorMatrix(matrix);
            graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
        }
        return result;
    }

    private static bool IsRowOf(Bitmap bitmap, int y, Color color)
    {
        for (int x = 0; x < bitmap.Width; x++)
        {
            if (bitmap.GetPixel(x, y).ToArgb() != color.ToArgb())
            {
                return false;
            }
        }
        return true;
    }

    private static bool IsColumnOf(Bitmap bitmap, int x, int top, int bottom, Color color)
    {
        for (int y = top; y <= bottom; y++)
        {
            if (bitmap.GetPixel(x, y).ToArgb() != color.ToArgb())
            {
                return false;
            }
        }
        return true;
    }
}
