using System.Collections.Generic;
using System.Windows.Media;

/// <summary>
/// Base of the palette quantizers. Encode takes 32-bit BGRA pixels and returns one palette
/// index per pixel. Unless the quantizer is single-pass, every pixel is first shown to
/// InitialQuantizePixel before the palette is built.
/// </summary>
public abstract class ColorQuantizer
{
    private readonly bool singlePass;
    private List<Color> palette;

    protected ColorQuantizer(bool singlePass)
    {
        this.singlePass = singlePass;
        MaxColors = 256;
    }

    public int MaxColors { get; set; }

    public Color? BackgroundColor { get; set; }

    public List<Color> Palette()
    {
        return palette;
    }

    public byte[] Encode(byte[] pixels)
    {
        // Trailing bytes that do not fill a pixel are ignored: 10 bytes give 2 pixels.
        int count = pixels.Length / 4;
        if (!singlePass)
        {
            for (int i = 0; i < count; i++)
            {
                InitialQuantizePixel(ReadPixel(pixels, i));
            }
        }
        // Rebuilt on every call. Palette() returns null before the first Encode.
        palette = BuildPalette();
        // One byte per index caps the palette at 256 entries, the MaxColors default.
        byte[] indexed = new byte[count];
        for (int i = 0; i < count; i++)
        {
            indexed[i] = QuantizePixel(ReadPixel(pixels, i));
        }
        return indexed;
    }

    private static Color ReadPixel(byte[] pixels, int index)
    {
        int offset = index * 4;
        // Bytes are B, G, R, A, so offset 3 is alpha.
        return Color.FromArgb(pixels[offset + 3], pixels[offset + 2], pixels[offset + 1], pixels[offset]);
    }

    protected virtual void InitialQuantizePixel(Color pixel)
    {
    }

    protected abstract byte QuantizePixel(Color pixel);

    protected abstract List<Color> BuildPalette();
}
