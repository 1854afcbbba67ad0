using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

public class EncoderTests
{
    [Fact]
    public void IconFileWritesAnIconThatSystemDrawingLoads()
    {
        Bitmap bitmap = new Bitmap(32, 32);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.Transparent);
            g.FillEllipse(Brushes.Red, 4, 4, 24, 24);
        }
        IconFile file = new IconFile();
        file.SetImages(new List<Image> { bitmap });
        using (MemoryStream stream = new MemoryStream(file.SaveToBytes(true)))
        using (Icon icon = new Icon(stream))
        {
            Assert.Equal(new Size(32, 32), icon.Size);
            Assert.Equal(Color.Red.ToArgb(), icon.ToBitmap().GetPixel(16, 16).ToArgb());
        }
        using (Icon icon = new Icon(file.SaveToStream(true)))
        {
            Assert.Equal(new Size(32, 32), icon.Size);
        }
        IconFile back = new IconFile(file.SaveToBytes(true));
        Assert.Single(back.GetImages());
        Assert.Equal(Color.Red.ToArgb(), ((Bitmap)back.GetImages()[0]).GetPixel(16, 16).ToArgb());

        // A width that is not a multiple of 8 keeps each row's transparency in its own row.
        Bitmap narrow = new Bitmap(36, 20);
        using (Graphics g = Graphics.FromImage(narrow))
        {
            g.FillRectangle(Brushes.Red, 0, 0, 10, 20);
        }
        file.SetImages(new List<Image> { narrow });
        Bitmap read = (Bitmap)new IconFile(file.SaveToBytes(true)).GetImages()[0];
        Assert.Equal(Color.Red.ToArgb(), read.GetPixel(5, 10).ToArgb());
        Assert.Equal(0, read.GetPixel(11, 10).A);
        Assert.Equal(0, read.GetPixel(34, 10).A);

        // A two-colour 16x16 icon, whose rows are padded to 4 bytes: white left half, black right.
        byte[] ico = new byte[6 + 16 + 40 + 8 + 64 + 64];
        ico[2] = 1; ico[4] = 1; ico[6] = 16; ico[7] = 16; ico[18] = 22;
        ico[22] = 40; ico[26] = 16; ico[30] = 32; ico[34] = 1; ico[36] = 1;
        ico[66] = ico[67] = ico[68] = 255;
        for (int row = 0; row < 16; row++) ico[70 + row * 4] = 0xFF;
        Bitmap twoColour = (Bitmap)new IconFile(ico).GetImages()[0];
        Assert.Equal(Color.White.ToArgb(), twoColour.GetPixel(3, 8).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), twoColour.GetPixel(12, 8).ToArgb());

        // Without the 32-bit option, a picture of another format is converted, not dropped.
        Bitmap rgb = new Bitmap(32, 32, PixelFormat.Format24bppRgb);
        using (Graphics g = Graphics.FromImage(rgb))
        {
            g.Clear(Color.Red);
        }
        file.SetImages(new List<Image> { rgb });
        back = new IconFile(file.SaveToBytes(false));
        Assert.Equal(Color.Red.ToArgb(), ((Bitmap)back.GetImages()[0]).GetPixel(16, 16).ToArgb());
    }

    [Fact]
    public void PaletteQuantizerGivesAtMost256Colours()
    {
        byte[] pixels = new byte[64 * 64 * 3];
        int n = 0;
        for (int y = 0; y < 64; y++)
        {
            for (int x = 0; x < 64; x++)
            {
                pixels[n++] = (byte)(x * 4);
                pixels[n++] = (byte)(y * 4);
                pixels[n++] = (byte)((x + y) * 2);
            }
        }
        PaletteQuantizer quantizer = new PaletteQuantizer(pixels, 10);
        byte[] palette = quantizer.Quantize();
        Assert.Equal(256 * 3, palette.Length);
        HashSet<int> used = new HashSet<int>();
        for (int i = 0; i < pixels.Length; i += 3)
        {
            used.Add(quantizer.FindClosestIndex(pixels[i], pixels[i + 1], pixels[i + 2]));
        }
        Assert.InRange(used.Count, 2, 256);
    }
}
