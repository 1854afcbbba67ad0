/*
 * Copies the pixels of a WPF BitmapSource into a packed managed byte array, lets callers read or
 * change single pixels, averages or crops regions there, then writes the array back into a
 * WriteableBitmap. The required order is: construct with a source, call CopyFromSource, work on
 * the buffer, then finish with CommitToBitmap, GetBitmap or CropBitmap. CopyFromSource creates and
 * locks writebmp and caches its back buffer pointer. The finishing methods use that pointer and
 * release the lock. A second class holds the shape of a reply: a list of items, each pairing a
 * label and detected text with an integer rectangle.
 */
using System;

using System.Collections.Generic;

using System.Windows.Media;

using System.Windows.Media.Imaging;

using System.Runtime.InteropServices;

using System.Windows;



/// <summary>

/// This class allow to make low level manipulation on bitmap image

/// </summary>

public sealed class PixelBuffer2

{

    private BitmapSource bitmapsource = null;

    /// <summary>
    /// Writable copy of the source, created and locked by CopyFromSource; null until then, so every
    /// method that touches it needs that call first.
    /// </summary>
    private WriteableBitmap writebmp = null;

    /// <summary>
    /// Start of writebmp's back buffer, valid only while writebmp stays locked.
    /// </summary>
    private IntPtr srcBitmapIntPtr = IntPtr.Zero;



    /// <summary>
    /// Pixel bytes packed row after row with no padding, width × bytes-per-pixel bytes per row, in
    /// the byte order of the source format.
    /// </summary>
    private byte[] _pixelBuffer;

    private int _width;

    private int _height;

    private int _bitsPerPixel;



    public PixelBuffer2(BitmapSource source)

    {

        this.bitmapsource = source;

    }



    /// <summary>
    /// Returns the array itself, not a copy, so writes into the result change this buffer directly.
    /// </summary>
    public byte[] GetPixels()

    {

        return _pixelBuffer;

    }



    /// <summary>
    /// The new array should hold at least width × height × bytes-per-pixel bytes, because
    /// CommitToBitmap reads that many from it.
    /// </summary>
    public void SetPixels(byte[] value)

    {

        _pixelBuffer = value;

    }



    public int GetBitsPerPixel()

    {

        return _bitsPerPixel;

    }



    private void SetBitsPerPixel(int value)

    {

        _bitsPerPixel = value;

    }



    public int GetWidth()

    {

        return _width;

    }



    private void SetWidth(int value)

    {

        _width = value;

    }



    public int GetHeight()

    {

        return _height;

    }



    private void SetHeight(int value)

    {

        _height = value;

    }



    public void CopyFromSource()

    {

        SetWidth(bitmapsource.PixelWidth);

        SetHeight(bitmapsource.PixelHeight);



        // This value is the pixel count, not a byte stride; multiplied by bytes per pixel below it
        // gives the buffer size, e.g. 3 × 2 pixels at 24 bpp gives 6 × 3 = 18 bytes.
        int stride = (GetWidth() * GetHeight());



        SetBitsPerPixel(bitmapsource.Format.BitsPerPixel);

        // Only 24 and 32 bits per pixel are accepted; any other format throws before a bitmap is
        // created or locked.
        if (!(GetBitsPerPixel() == 32 || GetBitsPerPixel() == 24))

            throw new ArgumentException(StringTable.ays(1503817549));



        writebmp = new WriteableBitmap(bitmapsource);

        // The lock stays held after this method returns; CommitToBitmap, GetBitmap or CropBitmap
        // releases it.
        writebmp.Lock();



        int RGB;

        RGB = (GetBitsPerPixel() / 8);

        SetPixels(new byte[stride * RGB]);

        srcBitmapIntPtr = writebmp.BackBuffer;

        // Each back-buffer row starts BackBufferStride bytes after the previous one, which can
        // exceed width × bytes per pixel, so rows are copied one by one to drop any padding.
        for (int row = 0; row < GetHeight(); row++)
            System.Runtime.InteropServices.Marshal.Copy(new IntPtr(srcBitmapIntPtr.ToInt64() + (long)row * writebmp.BackBufferStride), GetPixels(), row * GetWidth() * RGB, GetWidth() * RGB);

    }



    public System.Windows.Media.Imaging.WriteableBitmap CommitToBitmap()

    {

        // Reverses CopyFromSource, spreading each packed row of rowBytes bytes back out at the
        // back buffer's stride.
        int rowBytes = GetWidth() * (GetBitsPerPixel() / 8);
        for (int row = 0; row < GetHeight(); row++)
            System.Runtime.InteropServices.Marshal.Copy(GetPixels(), row * rowBytes, new IntPtr(srcBitmapIntPtr.ToInt64() + (long)row * writebmp.BackBufferStride), rowBytes);

        // Marks the whole image as changed so WPF redraws the updated pixels once the lock is
        // released.
        writebmp.AddDirtyRect(new Int32Rect(0, 0, GetWidth(), GetHeight()));

        writebmp.Unlock();



        // Force garbage collection.

        GC.Collect(1);



        // Return writebmp

        return writebmp;

    }



    /// <summary>

    /// Unlock but do not fill the image with the buffer

    /// </summary>

    public System.Windows.Media.Imaging.WriteableBitmap GetBitmap()

    {

        // Any edits made to the byte buffer are not copied back here, so the bitmap keeps the
        // pixels it had when CopyFromSource ran.
        writebmp.Unlock();



        // Force garbage collection.

        GC.Collect(1);



        // Return writebmp

        return writebmp;

    }



    public System.Windows.Media.Imaging.WriteableBitmap CropBitmap(Int32Rect rect)

    {

        // The packed buffer's row length in pixels is taken from writebmp, so this needs
        // CopyFromSource to have run first.
        int rectangularWidth = writebmp.PixelWidth;



        int RGB = (this.bitmapsource.Format.BitsPerPixel / 8);

        byte[] croppedbuffer = new byte[rect.Width * rect.Height * RGB];



        for (int i = 0; i <= rect.Height - 1; i++)

        {

            // Byte offset of the rectangle's row i in the packed buffer; e.g. X=1, Y=2, image
            // width 5, 4 bytes per pixel gives ((2+0)×5+1)×4 = 44 for the first row.
            int S = ((rect.Y + i) * rectangularWidth + rect.X) * RGB;

            int D = (i * rect.Width * RGB);

            Array.Copy(GetPixels(), S, croppedbuffer, D, rect.Width * RGB);

        }



        // The crop keeps the source's DPI, pixel format and palette, so its bytes can be copied
        // over unchanged.
        WriteableBitmap croppedBitmap = new WriteableBitmap(rect.Width, rect.Height,

        this.bitmapsource.DpiX, this.bitmapsource.DpiY,

        this.bitmapsource.Format, this.bitmapsource.Palette);



        croppedBitmap.Lock();

        for (int row = 0; row < rect.Height; row++)
            System.Runtime.InteropServices.Marshal.Copy(croppedbuffer, row * rect.Width * RGB, new IntPtr(croppedBitmap.BackBuffer.ToInt64() + (long)row * croppedBitmap.BackBufferStride), rect.Width * RGB);

        croppedBitmap.AddDirtyRect(new Int32Rect(0, 0, rect.Width, rect.Height));

        croppedBitmap.Unlock();



        // Also releases the lock taken in CopyFromSource, although the cropped image is the only
        // thing returned.
        writebmp.Unlock();



        // Force garbage collection.

        GC.Collect(1);



        return croppedBitmap;

    }



    /// <summary>

    /// Get the color of the specified pixel

    /// </summary>

    public System.Windows.Media.Color GetPixelColor(int x, int y)

    {

        int RGB = (GetBitsPerPixel() / 8);



        // Byte offset of the pixel; e.g. x=2, y=1, width 3 at 32 bpp gives (1×3+2)×4 = 20.
        int index = (y * GetWidth() + x) * RGB;



        // Offsets that would read past the end of the buffer return Transparent instead of
        // throwing.
        if (index > GetPixels().Length - RGB)

            return System.Windows.Media.Colors.Transparent;



        System.Windows.Media.Color clr = System.Windows.Media.Colors.Transparent;



        // Bytes are stored blue, green, red, then alpha in 32-bit formats.
        if (GetBitsPerPixel() == 32)

        {

            byte blue = GetPixels()[index];

            byte green = GetPixels()[index + 1];

            byte red = GetPixels()[index + 2];

            byte alpha = GetPixels()[index + 3];

            clr = System.Windows.Media.Color.FromArgb(alpha, red, green, blue);

        }



        if (GetBitsPerPixel() == 24)

        {

            byte blue = GetPixels()[index];

            byte green = GetPixels()[index + 1];

            byte red = GetPixels()[index + 2];

            // With 24 bits there is no alpha byte, so FromRgb makes the colour fully opaque.
            clr = System.Windows.Media.Color.FromRgb(red, green, blue);

        }



        if (GetBitsPerPixel() == 8)

        {

            int color = GetPixels()[index];



            if (bitmapsource.Palette != null)

                clr = bitmapsource.Palette.Colors[color];



        }

        if (GetBitsPerPixel() == 4)

        {

            int color = GetPixels()[index];



            if (bitmapsource.Palette != null)

                clr = bitmapsource.Palette.Colors[color];



        }

        if (GetBitsPerPixel() == 2)

        {

            int color = GetPixels()[index];



            if (bitmapsource.Palette != null)

                clr = bitmapsource.Palette.Colors[color];



        }

        if (GetBitsPerPixel() == 1)

        {

            int color = GetPixels()[index];



            if (bitmapsource.Palette != null)

                clr = bitmapsource.Palette.Colors[color];



        }



        return clr;

    }



    /// <summary>
    /// Sums the blue, green and red bytes of every pixel in the rectangle that fits inside the
    /// buffer and divides each sum by the number of pixels counted; alpha is always 255. If no
    /// pixel is counted, count stays zero and the division throws.
    /// </summary>
    public System.Windows.Media.Color GetAverageColor(int x, int y, int width, int height)

    {

        int R = 0, G = 0, B = 0, count = 0;



        int RGB = (GetBitsPerPixel() / 8);



        for (int j = x; j < width + x; j++)

        {

            for (int i = y; i < height + y; i++)

            {

                int index = ((i * GetWidth()) + j) * RGB;



                if (index <= GetPixels().Length - RGB)

                {

                    B += GetPixels()[index];



                    G += GetPixels()[index + 1];



                    R += GetPixels()[index + 2];



                    count++;

                }

            }

        }



        return System.Windows.Media.Color.FromArgb(255, (byte)(R / count), (byte)(G / count), (byte)(B / count));

    }





    /// <summary>
    /// Walks the whole buffer in steps of the pixel size and returns one colour per pixel, in
    /// buffer order; other bit depths give an empty list. In the 24-bit branch A is not set, so it
    /// keeps the struct default of 0.
    /// </summary>
    public List<System.Windows.Media.Color> ReadAllColors()

    {

        List<System.Windows.Media.Color> lstclr = new List<System.Windows.Media.Color>();



        if (GetBitsPerPixel() == 32)

        {

            for (int i = 0; i + 3 < GetPixels().Length; i += 4)

            {

                lstclr.Add(new System.Windows.Media.Color

                {

                    B = GetPixels()[i],

                    G = GetPixels()[i + 1],

                    R = GetPixels()[i + 2],

                    A = GetPixels()[i + 3]

                });

            }

        }

        else if (GetBitsPerPixel() == 24)

        {

            for (int i = 0; i + 2 < GetPixels().Length; i += 3)

            {

                lstclr.Add(new System.Windows.Media.Color

                {

                    B = GetPixels()[i],

                    G = GetPixels()[i + 1],

                    R = GetPixels()[i + 2]

                });

            }

        }

        return lstclr;

    }



    /// <summary>

    /// Set the color of the specified pixel

    /// </summary>

    public void SetPixelColor(int x, int y, System.Windows.Media.Color color)

    {

        int RGB = (GetBitsPerPixel() / 8);

        int index = (y * GetWidth() + x) * RGB;



        // Writes that would fall past the end of the buffer are ignored silently.
        if (index > GetPixels().Length - RGB)

            return;



        // Only the byte buffer changes; the bitmap shows the new colour after CommitToBitmap. In
        // 24-bit formats the colour's alpha is dropped.
        if (GetBitsPerPixel() == 32)

        {

            GetPixels()[index] = color.B;

            GetPixels()[index + 1] = color.G;

            GetPixels()[index + 2] = color.R;

            GetPixels()[index + 3] = color.A;

        }

        else if (GetBitsPerPixel() == 24)

        {

            GetPixels()[index] = color.B;

            GetPixels()[index + 1] = color.G;

            GetPixels()[index + 2] = color.R;

        }

    }

}



/// <summary>
/// Holds the shape of a reply: EduPaperResult carries a list of OcrItem entries, each with a label,
/// detected text and an ItemCoord rectangle.
/// </summary>
internal sealed class TencentEduPaperReply

{

    public sealed class OcrItem

    {

        public String Item { get; set; }

        public String DetectedText { get; set; }

        public ItemCoord Itemcoord { get; set; }

    }



    /// <summary>
    /// Integer rectangle given by its X and Y position plus its width and height.
    /// </summary>
    public sealed class ItemCoord

    {

        public Int32 X { get; set; }

        public Int32 Y { get; set; }

        public Int32 Width { get; set; }

        public Int32 Height { get; set; }

    }



    public sealed class EduPaperResult

    {

        public List<OcrItem> EduPaperInfos { get; set; }



    }

}
