using System.Drawing;
using System.IO;
using System.Reflection;

/// <summary>
/// The program's resources. Bitmaps are blank placeholders; the texts are plain files under
/// Resources/ embedded under their own names.
/// </summary>
public static class Resources2
{
    public static Bitmap GetBitmap02() { return new Bitmap(16, 16); }
    public static Bitmap GetBitmap03() { return new Bitmap(16, 16); }
    public static Bitmap GetBitmap04() { return new Bitmap(16, 16); }
    public static Bitmap GetBitmap06() { return new Bitmap(16, 16); }
    public static Bitmap GetBitmap07() { return new Bitmap(16, 16); }
    public static Bitmap GetBitmap08() { return new Bitmap(16, 16); }
    public static Bitmap GetBitmap14() { return new Bitmap(16, 16); }
    public static Bitmap GetBitmap15() { return new Bitmap(16, 16); }
    public static Bitmap GetBitmap20() { return new Bitmap(16, 16); }
    public static Bitmap GetBitmap22() { return new Bitmap(16, 16); }

    /// <summary>
    /// Source placed before a user's custom OCR script.
    /// </summary>
    public static string GetText01() { return ReadText("ScriptHeader.txt"); }

    /// <summary>
    /// Default configuration, written on first run.
    /// </summary>
    public static string GetText02() { return ReadText("DefaultConfig.json"); }

    /// <summary>
    /// Character table read by TextTransliterator.
    /// </summary>
    public static string GetText10() { return ReadText("CharTable.txt"); }

    private static string ReadText(string name)
    {
        using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
        using (StreamReader reader = new StreamReader(stream))
        {
            return reader.ReadToEnd();
        }
    }
}
