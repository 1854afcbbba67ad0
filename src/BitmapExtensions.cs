using System;
using System.Drawing;
using System.Drawing.Imaging;

/// <summary>
/// 位图效果扩展
/// </summary>
public static class BitmapExtensions
{
    /// <summary>
    /// Running-sum box blur along each row: each output is the average of pixels from x - halfRange
    /// to x + halfRange.
    /// </summary>
    private static void BlurHorizontal(LockedBitmap bitmap, int range)
    {
        int width = bitmap.Width;
        int height = bitmap.Height;
        // Blur always passes an odd range, so the window reaches equally far on each side; range 5
        // gives halfRange 2.
        int halfRange = range / 2;
        PackedColor[] line = new PackedColor[width];

        for (int y = 0; y < height; y++)
        {
            int hits = 0;
            int red = 0;
            int green = 0;
            int blue = 0;
            int alpha = 0;

            // x starts at -halfRange so the window is primed before the first output at x = 0.
            for (int x = -halfRange; x < width; x++)
            {
                // The pixel that has just left the window.
                int oldX = x - halfRange - 1;
                if (oldX >= 0)
                {
                    PackedColor color = bitmap.GetPixel(oldX, y);
                    // A pixel with a zero packed value adds nothing to the sums but is still
                    // counted in hits.
                    if (color.Value != 0)
                    {
                        red -= color.Red;
                        green -= color.Green;
                        blue -= color.Blue;
                        alpha -= color.Alpha;
                    }
                    // hits counts only pixels inside the image, so edge averages use fewer pixels;
                    // with range 5, x = 0 averages columns 0 to 2, three pixels.
                    hits--;
                }

                int newX = x + halfRange;
                if (newX < width)
                {
                    PackedColor color = bitmap.GetPixel(newX, y);
                    if (color.Value != 0)
                    {
                        red += color.Red;
                        green += color.Green;
                        blue += color.Blue;
                        alpha += color.Alpha;
                    }
                    hits++;
                }

                // Each quotient is an average of byte values, so it is at most 255 and the byte
                // cast never wraps. The constructor takes the channels in the order blue, green,
                // red, alpha.
                if (x >= 0)
                    line[x] = new PackedColor((byte)(blue / hits), (byte)(green / hits), (byte)(red / hits), (byte)(alpha / hits));
            }

            // Results are buffered and written afterwards because the running sums must keep
            // reading unblurred pixels from this row.
            for (int x = 0; x < width; x++)
                bitmap.SetPixel(x, y, line[x]);
        }
    }

    /// <summary>
    /// Same running-sum blur as BlurHorizontal, down each column.
    /// </summary>
    private static void BlurVertical(LockedBitmap bitmap, int range)
    {
        int width = bitmap.Width;
        int height = bitmap.Height;
        int halfRange = range / 2;
        PackedColor[] column = new PackedColor[height];

        for (int x = 0; x < width; x++)
        {
            int hits = 0;
            int red = 0;
            int green = 0;
            int blue = 0;
            int alpha = 0;

            for (int y = -halfRange; y < height; y++)
            {
                int oldY = y - halfRange - 1;
                if (oldY >= 0)
                {
                    PackedColor color = bitmap.GetPixel(x, oldY);
                    if (color.Value != 0)
                    {
                        red -= color.Red;
                        green -= color.Green;
                        blue -= color.Blue;
                        alpha -= color.Alpha;
                    }
                    hits--;
                }

                int newY = y + halfRange;
                if (newY < height)
                {
                    PackedColor color = bitmap.GetPixel(x, newY);
                    if (color.Value != 0)
                    {
                        red += color.Red;
                        green += color.Green;
                        blue += color.Blue;
                        alpha += color.Alpha;
                    }
                    hits++;
                }

                // Same byte range and channel order as the row pass.
                if (y >= 0)
                    column[y] = new PackedColor((byte)(blue / hits), (byte)(green / hits), (byte)(red / hits), (byte)(alpha / hits));
            }

            // Written after the column is finished, for the same reason as the row pass.
            for (int y = 0; y < height; y++)
                bitmap.SetPixel(x, y, column[y]);
        }
    }

    /// <summary>
    /// 模糊处理
    /// </summary>
    public static void Blur(this Bitmap bitmap, int range)
    {
        // A range of 0 or 1 leaves the bitmap unchanged.
        if (range > 1)
        {
            // halfRange is range / 2 either way, so 4 and 5 both give a five-pixel window.
            if (DrawingExtensions.IsEven(range))
                range++;

            using (LockedBitmap locked = new LockedBitmap(bitmap, true, ImageLockMode.ReadWrite))
            {
                // Two rounds of horizontal and vertical box blur give a smoother falloff than a
                // single box.
                BlurHorizontal(locked, range);
                BlurVertical(locked, range);
                BlurHorizontal(locked, range);
                BlurVertical(locked, range);
            }
        }
    }

    /// <summary>
    /// 着色处理
    /// </summary>
    public static void Tint(this Bitmap bitmap, Color color)
    {
        Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
        using (LockedBitmap locked = new LockedBitmap(bitmap, true, ImageLockMode.ReadWrite))
        {
            for (int y = rect.Y; y < rect.Height; y++)
            {
                for (int x = rect.X; x < rect.Width; x++)
                {
                    // Each pixel is changed using only its own values, so unlike the blur no
                    // buffer is needed.
                    PackedColor pixel = locked.GetPixel(x, y);
                    // Each channel is capped at the tint colour's channel, so pixels only get
                    // darker.
                    pixel.Red = Math.Min(pixel.Red, color.R);
                    pixel.Green = Math.Min(pixel.Green, color.G);
                    pixel.Blue = Math.Min(pixel.Blue, color.B);
                    // Alpha is set to 80 for every pixel, whatever it was before.
                    pixel.Alpha = 80;
                    locked.SetPixel(x, y, pixel);
                }
            }
        }
    }

    /// <summary>
    /// 马赛克处理
    /// </summary>
    public static void Pixelate(this Bitmap bitmap, int pixelSize)
    {
        // Sizes of 0 or 1 leave the bitmap unchanged.
        if (pixelSize > 1)
        {
            using (LockedBitmap locked = new LockedBitmap(bitmap, true, ImageLockMode.ReadWrite))
            {
                for (int y = 0; y < locked.Height; y += pixelSize)
                {
                    for (int x = 0; x < locked.Width; x += pixelSize)
                    {
                        // Blocks at the right and bottom edges are clipped; width 10 with size 4
                        // leaves a last block of columns 8 and 9.
                        int xLimit = Math.Min(x + pixelSize, locked.Width);
                        int yLimit = Math.Min(y + pixelSize, locked.Height);
                        // count is the clipped block's real pixel count, so edge averages are not
                        // diluted.
                        int count = (xLimit - x) * (yLimit - y);
                        // int sums are enough: at 255 per pixel, a block would need about 8.4
                        // million pixels to overflow.
                        int red = 0;
                        int green = 0;
                        int blue = 0;
                        int alpha = 0;

                        for (int yy = y; yy < yLimit; yy++)
                        {
                            for (int xx = x; xx < xLimit; xx++)
                            {
                                PackedColor color = locked.GetPixel(xx, yy);
                                red += color.Red;
                                green += color.Green;
                                blue += color.Blue;
                                alpha += color.Alpha;
                            }
                        }

                        // The whole block gets its average colour; with size 4, a full block
                        // averages 16 pixels.
                        PackedColor average = new PackedColor((byte)(blue / count), (byte)(green / count), (byte)(red / count), (byte)(alpha / count));

                        for (int yy = y; yy < yLimit; yy++)
                        {
                            for (int xx = x; xx < xLimit; xx++)
                                locked.SetPixel(xx, yy, average);
                        }
                    }
                }
            }
        }
    }
}
