using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

/// <summary>
/// A bitmap's pixels locked as 32bpp ARGB and copied out for reading and writing. Dispose writes
/// them back (when the lock allows writing) and unlocks the bitmap.
/// </summary>
public sealed class LockedBitmap : IDisposable
{
    private readonly Bitmap bitmap;
    private readonly BitmapData data;
    private readonly int[] pixels;
    private readonly bool write;

    public LockedBitmap(Bitmap bitmap, bool copy, ImageLockMode mode)
    {
        this.bitmap = bitmap;
        Width = bitmap.Width;
        Height = bitmap.Height;
        write = mode != ImageLockMode.ReadOnly;
        // Locking as 32bpp ARGB converts any source format, so each pixel is one int.
        data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), mode, PixelFormat.Format32bppArgb);
        pixels = new int[Width * Height];
        for (int y = 0; y < Height; y++)
        {
            // Rows are copied one at a time because Stride can include padding or be negative; the
            // array itself has no padding, so a 10-pixel row is 10 ints.
            Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * Width, Width);
        }
    }

    public int Width { get; private set; }

    public int Height { get; private set; }

    public PackedColor GetPixel(int x, int y)
    {
        // Only the array bounds are checked, so with Width 10 the point (12, 0) reads (2, 1).
        return new PackedColor(unchecked((uint)pixels[y * Width + x]));
    }

    public void SetPixel(int x, int y, PackedColor color)
    {
        pixels[y * Width + x] = unchecked((int)color.Value);
    }

    public void Dispose()
    {
        if (write)
        {
            for (int y = 0; y < Height; y++)
            {
                Marshal.Copy(pixels, y * Width, data.Scan0 + y * data.Stride, Width);
            }
        }
        // Until Dispose runs the bitmap stays locked.
        bitmap.UnlockBits(data);
    }
}
