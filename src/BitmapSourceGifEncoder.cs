using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

/// The focus of this class is to provide a means to pragmatically generate a GIF.
public sealed class BitmapSourceGifEncoder : IDisposable
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Color? backgroundColor;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Color? transparentColor;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int maxPaletteSize = 256;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int loopCount = 0;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool useLocalColorTable = false;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Stream stream;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool isFirstFrame = true;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int32Rect screenArea;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private byte[] indexedPixels;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private List<Color> palette;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool transparencyFound;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int colorTableBits;

    /// Initializes a new instance of the encoder with an output Stream, a default transparent Color and a loop count.
    /// 
    /// <param name="output">The Stream the GIF is written to.</param>
    /// <param name="background">The default Color of an Image that will be made Transparent.</param>
    /// <param name="loops">The loop count written to the animation.</param>
    public BitmapSourceGifEncoder(Stream output, Color? background, int loops = 0)
    {
        SetStream(output);
        SetBackgroundColor(background);
        SetLoopCount(loops);
    }

    /// Initializes a new instance of the encoder with an output Stream and a loop count.
    /// 
    /// <param name="output">The Stream the GIF is written to.</param>
    /// <param name="loops">The loop count written to the animation.</param>
    public BitmapSourceGifEncoder(Stream output, int loops = 0)
    {
        SetStream(output);
        SetLoopCount(loops);
    }

    /// Initializes a new instance of the encoder without an output Stream.
    public BitmapSourceGifEncoder()
    {
        SetStream(null);
        SetLoopCount(0);
    }

    /// Gets the loop count of the animation. A negative value writes no loop extension.
    public int GetLoopCount()
    {
        return loopCount;
    }

    /// Sets the loop count of the animation. A negative value writes no loop extension.
    public void SetLoopCount(int value)
    {
        loopCount = value;
    }

    /// Gets or sets the default Color of an Image that will be made Transparent.
    public Color? GetBackgroundColor()
    {
        return backgroundColor;
    }

    /// Gets or sets the default Color of an Image that will be made Transparent.
    public void SetBackgroundColor(Color? value)
    {
        backgroundColor = value;
    }

    /// Gets or sets the quantized Color of an Image that will be made Transparent.
    public Color? GetTransparentColor()
    {
        return transparentColor;
    }

    /// Gets or sets the quantized Color of an Image that will be made Transparent.
    public void SetTransparentColor(Color? value)
    {
        transparentColor = value;
    }

    /// Gets or sets the maximum number of Colors that will be included in the global color pallete.
    public int GetMaxPaletteSize()
    {
        return maxPaletteSize;
    }

    /// Gets or sets the maximum number of Colors that will be included in the global color pallete.
    public void SetMaxPaletteSize(int value)
    {
        maxPaletteSize = value;
    }

    /// When true, the color table is written once after the screen descriptor; otherwise every frame carries its own table.
    public bool GetUseLocalColorTable()
    {
        return useLocalColorTable;
    }

    /// When true, the color table is written once after the screen descriptor; otherwise every frame carries its own table.
    public void SetUseLocalColorTable(bool value)
    {
        useLocalColorTable = value;
    }

    private Stream GetStream()
    {
        return stream;
    }

    public void SetStream(Stream value)
    {
        stream = value;
    }

    private bool GetIsFirstFrame()
    {
        return isFirstFrame;
    }

    private void SetIsFirstFrame(bool value)
    {
        isFirstFrame = value;
    }

    private Int32Rect GetScreenArea()
    {
        return screenArea;
    }

    private void SetScreenArea(Int32Rect value)
    {
        screenArea = value;
    }

    private byte[] GetIndexedPixels()
    {
        return indexedPixels;
    }

    private void SetIndexedPixels(byte[] value)
    {
        indexedPixels = value;
    }

    private List<Color> GetPalette()
    {
        return palette;
    }

    private void SetPalette(List<Color> value)
    {
        palette = value;
    }

    private bool GetTransparencyFound()
    {
        return transparencyFound;
    }

    private void SetTransparencyFound(bool value)
    {
        transparencyFound = value;
    }

    private int GetColorTableBits()
    {
        return colorTableBits;
    }

    private void SetColorTableBits(int value)
    {
        colorTableBits = value;
    }

    /// Will add an image file to the GIF Stream.
    /// 
    /// <param name="path">The path of the image file to add. The Image must have the same width and height as the first Image added.</param>
    /// <param name="area">Sets the size and location of the image.</param>
    /// <param name="delay">The delay, in milliseconds, to place after this Frame, whether animating or not. When Encoding, best to set transparency first to avoid jitter.</param>
    public void AddFrameFromFile(string path, Int32Rect area, int delay)
    {
        // Same block order as AddFrame; only the pixel source differs.
        SetTransparentColor(GetBackgroundColor());
        AnalyzeFile(path);
        bool computeBits = !GetUseLocalColorTable() || GetIsFirstFrame();
        if (computeBits)
        {
            ComputeColorTableBits();
        }

        bool firstFrame = GetIsFirstFrame();
        if (firstFrame)
        {
            SetScreenArea(area);
            WriteLogicalScreenDescriptor(area);
            bool sharedTable = GetUseLocalColorTable();
            if (sharedTable)
            {
                WriteColorTable();
            }

            bool writeLoop = GetLoopCount() > -1;
            if (writeLoop)
            {
                WriteNetscapeExtension();
            }
        }

        WriteGraphicControl(delay);
        WriteImageDescriptor(area);
        SetIsFirstFrame(false);
        bool frameTable = !GetUseLocalColorTable();
        if (frameTable)
        {
            WriteColorTable();
        }

        EncodePixelData();
    }

    /// Will add a BitmapSource to the GIF Stream.
    /// 
    /// <param name="image">The System.Windows.Media.Imaging.BitmapSource to add to the GIF Stream. The Image must have the same width and height as the first Image added.</param>
    /// <param name="area">Sets the size and location of the image.</param>
    /// <param name="delay">The delay, in milliseconds, to place after this Frame, whether animating or not. When Encoding, best to set transparency first to avoid jitter.</param>
    public void AddFrame(BitmapSource image, Int32Rect area, int delay)
    {
        // Transparency restarts from the background color on every frame. Analysis may replace it
        // with the quantized color.
        SetTransparentColor(GetBackgroundColor());
        AnalyzeImage(image);
        // With a shared table the bit count stays as set by the first frame, because the screen
        // descriptor has already announced that table size.
        bool computeBits = !GetUseLocalColorTable() || GetIsFirstFrame();
        if (computeBits)
        {
            ComputeColorTableBits();
        }

        bool firstFrame = GetIsFirstFrame();
        // The screen descriptor, the shared table and the loop extension must come before the
        // first frame's blocks. They are written only once.
        if (firstFrame)
        {
            SetScreenArea(area);
            WriteLogicalScreenDescriptor(area);
            bool sharedTable = GetUseLocalColorTable();
            if (sharedTable)
            {
                WriteColorTable();
            }

            // A negative loop count leaves the extension out; 0 is written as it is.
            bool writeLoop = GetLoopCount() > -1;
            if (writeLoop)
            {
                WriteNetscapeExtension();
            }
        }

        WriteGraphicControl(delay);
        WriteImageDescriptor(area);
        // Cleared only after the control block and image descriptor are written, because
        // WriteGraphicControl reads it for disposal and transparency.
        SetIsFirstFrame(false);
        bool frameTable = !GetUseLocalColorTable();
        if (frameTable)
        {
            WriteColorTable();
        }

        // Pixel data goes last, after the optional local table.
        EncodePixelData();
    }

    /// Writes only a graphic control extension with the given delay; the image and area are not used.
    /// 
    /// <param name="image">Not used.</param>
    /// <param name="area">Not used.</param>
    /// <param name="delay">The delay, in milliseconds.</param>
    public void AddDelayOnlyFrame(BitmapSource image, Int32Rect area, int delay)
    {
        // Uses the current first-frame state and transparent color, so its flags match the last
        // frame added.
        WriteGraphicControl(delay);
    }

    /// Writes a graphic control extension with the given delay.
    /// 
    /// <param name="delay">The delay, in milliseconds.</param>
    public void SetFrameDelay(int delay)
    {
        WriteGraphicControl(delay);
    }

    /// <summary>
    /// Writes the header and logical screen descriptor. It runs only on the first frame, before any
    /// other block. The packed byte holds the table flag, three resolution bits, the sort bit and
    /// the table size, which is 0 when no table follows here.
    /// </summary>
    private void WriteLogicalScreenDescriptor(Int32Rect area)
    {
        WriteString(StringTable.ays(1503835327));
        WriteUInt16(area.Width);
        WriteUInt16(area.Height);
        BitArray flags = new BitArray(8);
        flags.Set(0, GetUseLocalColorTable());
        bool[] resolution = ToThreeBits(GetColorTableBits());
        flags.Set(1, resolution[0]);
        flags.Set(2, resolution[1]);
        flags.Set(3, resolution[2]);
        flags.Set(4, true);
        bool[] tableSize = ToThreeBits(GetUseLocalColorTable() ? GetColorTableBits() : 0);
        flags.Set(5, tableSize[0]);
        flags.Set(6, tableSize[1]);
        flags.Set(7, tableSize[2]);
        WriteByte(PackBits(flags));
        // Background color index and pixel aspect ratio, both 0.
        WriteByte(0);
        WriteByte(0);
    }

    private void WriteColorTable()
    {
        // Entries are written as RGB triplets in palette order, so each pixel index points at the
        // same position here.
        foreach (Color color in GetPalette())
        {
            WriteByte(color.R);
            WriteByte(color.G);
            WriteByte(color.B);
        }

        // The table must hold exactly 2^(bits+1) entries. A 100-color palette has 6 bits and a
        // 128-entry table, so (128-100)*3 = 84 zero bytes follow.
        int padding = (GetColorTableSize() - GetPalette().Count) * 3;
        for (int i = 0; i < padding; i++)
        {
            WriteByte(0);
        }
    }

    private void WriteNetscapeExtension()
    {
        // Application extension: 33 is the introducer, 255 the label and 11 the identifier length.
        WriteByte(33);
        WriteByte(255);
        WriteByte(11);
        WriteString(StringTable.ays(1503835276));
        // A 3-byte sub-block follows: id 1, the 16-bit loop count, then the 0 terminator.
        WriteByte(3);
        WriteByte(1);
        WriteUInt16(GetLoopCount());
        WriteByte(0);
    }

    /// Adds graphic control extension to frame.
    /// 
    /// <param name="delay">Frame delay in milliseconds.</param>
    public void WriteGraphicControl(int delay)
    {
        // Graphic control extension: 33 is the introducer, 249 the label and 4 the block size.
        WriteByte(33);
        WriteByte(249);
        WriteByte(4);
        BitArray flags = new BitArray(8);
        flags.Set(0, false);
        flags.Set(1, false);
        flags.Set(2, false);
        // Flags 3 to 5 form the disposal field. Only the first frame gets value 1; later frames
        // get 0.
        bool firstFrame = GetIsFirstFrame();
        if (firstFrame)
        {
            flags.Set(3, false);
            flags.Set(4, false);
            flags.Set(5, true);
        }
        else
        {
            flags.Set(3, false);
            flags.Set(4, false);
            flags.Set(5, false);
        }

        flags.Set(6, false);
        bool hasTransparency;
        // The first frame is never marked transparent.
        if (!GetIsFirstFrame() && GetTransparentColor().HasValue)
        {
            hasTransparency = GetPalette().Contains(GetTransparentColor().Value);
        }
        else
        {
            hasTransparency = false;
        }

        flags.Set(7, hasTransparency);
        WriteByte(PackBits(flags));
        // The delay is stored in hundredths of a second. 55 ms gives 5.5, rounded away from zero
        // to 6; 33 ms gives 3.
        WriteUInt16((int)Math.Round(delay / 10f, MidpointRounding.AwayFromZero));
        // Written even when the flag is off, and then it is 0.
        WriteByte(GetTransparentIndex());
        WriteByte(0);
    }

    private void WriteImageDescriptor(Int32Rect area)
    {
        // 44 starts an image descriptor. Position and size come from the area, not from the image.
        WriteByte(44);
        WriteUInt16(area.X);
        WriteUInt16(area.Y);
        WriteUInt16(area.Width);
        WriteUInt16(area.Height);
        BitArray flags;
        bool[] tableSize;
        bool sharedTable = GetUseLocalColorTable();
        if (sharedTable)
        {
            // With a shared table the packed byte is 0, so no local table follows.
            WriteByte(0);
        }
        else
        {
            // Flag 0 announces a local table, flag 2 sets the sort bit, and the last three flags
            // carry the table size.
            flags = new BitArray(8);
            flags.Set(0, true);
            flags.Set(1, false);
            flags.Set(2, true);
            flags.Set(3, false);
            flags.Set(4, false);
            tableSize = ToThreeBits(GetColorTableBits());
            flags.Set(5, tableSize[0]);
            flags.Set(6, tableSize[1]);
            flags.Set(7, tableSize[2]);
            WriteByte(PackBits(flags));
        }
    }

    /// LZW-encodes the indexed pixels of the current frame into the output Stream.
    public void EncodePixelData()
    {
        // Encodes the indexed pixels of the last analyzed frame, so it only makes sense after a
        // frame has been analyzed.
        LzwEncoder2 encoder = new LzwEncoder2(0, 0, GetIndexedPixels(), 8);
        encoder.Encode(GetStream());
    }

    private void AnalyzeFile(string path)
    {
        BitmapSource source = ImageExtensions.LoadBitmapSourceScaled(path, default(int?));
        PixelBuffer2 buffer = new PixelBuffer2(source);
        buffer.CopyFromSource();
        SetTransparentColor(GetBackgroundColor());
        OctreeQuantizer quantizer = new OctreeQuantizer(8);
        quantizer.MaxColors = GetMaxPaletteSize();
        Color? quantizerBackground;
        if (GetIsFirstFrame() && !GetUseLocalColorTable())
        {
            quantizerBackground = default(Color?);
        }
        else
        {
            quantizerBackground = GetTransparentColor();
        }

        quantizer.BackgroundColor = quantizerBackground;
        SetIndexedPixels(quantizer.Encode(buffer.GetPixels()));
        SetPalette(quantizer.Palette());
        buffer.CommitToBitmap();
        Color? quantized = quantizer.BackgroundColor;
        if (quantized.HasValue)
        {
            SetTransparentColor(quantizer.BackgroundColor);
        }

        bool found;
        if (!GetIsFirstFrame() && GetTransparentColor().HasValue)
        {
            found = GetPalette().Contains(GetTransparentColor().Value);
        }
        else
        {
            found = false;
        }

        SetTransparencyFound(found);
    }

    private void AnalyzeImage(BitmapSource image)
    {
        PixelBuffer2 buffer = new PixelBuffer2(image);
        buffer.CopyFromSource();
        SetTransparentColor(GetBackgroundColor());
        OctreeQuantizer quantizer = new OctreeQuantizer(8);
        quantizer.MaxColors = GetMaxPaletteSize();
        Color? quantizerBackground;
        // On the first frame, when every frame carries its own table, no background is passed.
        // This matches the first frame never being marked transparent.
        if (GetIsFirstFrame() && !GetUseLocalColorTable())
        {
            quantizerBackground = default(Color?);
        }
        else
        {
            quantizerBackground = GetTransparentColor();
        }

        quantizer.BackgroundColor = quantizerBackground;
        SetIndexedPixels(quantizer.Encode(buffer.GetPixels()));
        SetPalette(quantizer.Palette());
        buffer.CommitToBitmap();
        // The quantizer may hand back a changed background color. That value becomes the
        // transparent color, so the palette lookups below can match it.
        Color? quantized = quantizer.BackgroundColor;
        if (quantized.HasValue)
        {
            SetTransparentColor(quantizer.BackgroundColor);
        }

        bool found;
        // Transparency counts only after the first frame, and only when the color is still in the
        // palette.
        if (!GetIsFirstFrame() && GetTransparentColor().HasValue)
        {
            found = GetPalette().Contains(GetTransparentColor().Value);
        }
        else
        {
            found = false;
        }

        SetTransparencyFound(found);
    }

    private void EnsureBackgroundInPalette()
    {
        bool addBackground = GetBackgroundColor().HasValue && (!GetIsFirstFrame() || GetUseLocalColorTable());
        if (addBackground)
        {
            bool missing = System.Linq.ParallelEnumerable.All(System.Linq.ParallelEnumerable.AsParallel(GetPalette()), IsNotBackgroundColor);
            if (missing)
            {
                GetPalette().Insert(GetPalette().Count - 1, GetBackgroundColor().Value);
                bool tooLarge = GetPalette().Count > GetMaxPaletteSize();
                if (tooLarge)
                {
                    GetPalette().RemoveAt(GetMaxPaletteSize());
                }
            }
        }

        bool found;
        if (!GetIsFirstFrame() && GetBackgroundColor().HasValue)
        {
            found = GetPalette().Contains(GetBackgroundColor().Value);
        }
        else
        {
            found = false;
        }

        SetTransparencyFound(found);
    }

    private void WriteByte(int value)
    {
        // Convert.ToByte throws OverflowException for values outside 0 to 255.
        GetStream().WriteByte(Convert.ToByte(value));
    }

    /// Writes a 16-bit numeric value to the output stream. 
    /// 
    /// <param name="value">The 16-bit numeric value to be output.</param>
    public void WriteUInt16(int value)
    {
        // Little-endian, low byte first: 500 is written as 244, 1. Bits above the low 16 are
        // dropped.
        GetStream().WriteByte(Convert.ToByte(value & 255));
        GetStream().WriteByte(Convert.ToByte(value >> 8 & 255));
    }

    private void WriteString(string text)
    {
        // Each char is cut to its low byte, and the byte count is text.Length.
        GetStream().Write(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.ToArray(text), c => (byte)c)), 0, text.Length);
    }

    /// Pack a BitArray into a single byte.
    private byte PackBits(BitArray bits)
    {
        bool wrongSize = !(bits.Count == 8);
        if (wrongSize)
        {
            throw new ArgumentException(StringTable.ays(1503835294));
        }

        // The bit order is reversed so that flag 0 lands in the most significant bit. Flags 0 and
        // 4 set give 0x88.
        byte[] bytes = new byte[1];
        BitArray reversed = new BitArray(bits.Cast<bool>().Reverse().ToArray());
        reversed.CopyTo(bytes, 0);
        byte packed = bytes[0];
        return packed;
    }

    /// Calculates the maximum bit size that can be used to describe the Color table.
    private void ComputeColorTableBits()
    {
        // Floor of log2(count - 1). 256 colors give 7, a 256-entry table. 100 colors give 6, a
        // 128-entry table. 0 or 1 color give 0, a 2-entry table.
        SetColorTableBits(GetPalette().Count > 1 ? (int)Math.Log(GetPalette().Count - 1, 2) : 0);
    }

    private int GetColorTableSize()
    {
        int size = (int)Math.Pow(2, GetColorTableBits() + 1);
        return size;
    }

    private int GetTransparentIndex()
    {
        bool absent;
        // On the first frame, or when the color is not in the palette, the index is 0.
        if (!GetIsFirstFrame() && GetTransparentColor().HasValue)
        {
            absent = !GetPalette().Contains(GetTransparentColor().Value);
        }
        else
        {
            absent = true;
        }

        int index;
        if (absent)
        {
            index = 0;
        }
        else
        {
            int found = GetPalette().IndexOf(GetTransparentColor().Value);
            index = found > -1 ? found : 0;
        }

        return index;
    }

    private bool[] ToThreeBits(int value)
    {
        // Keeps only the low three bits, most significant first. 5 gives true, false, true; 8
        // gives all false.
        bool[] bits = new BitArray(new[] { value }).Cast<bool>().Take(3).Reverse().ToArray();
        return bits;
    }

    /// Writes the GIF trailer, flushes the Stream and rewinds it to the start.
    public void Dispose()
    {
        // 59 is the trailer byte, and each call appends another one. Rewinding needs a seekable
        // stream; the finished GIF is read from position 0.
        this.WriteByte(59);
        this.GetStream().Flush();
        this.GetStream().Position = 0L;
    }

    /// Tells whether the Color differs from the default transparent Color.
    private bool IsNotBackgroundColor(Color color)
    {
        return color != GetBackgroundColor().Value;
    }
}
