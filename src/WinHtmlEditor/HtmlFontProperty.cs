using System.Drawing;

namespace WinHtmlEditor
{
    /// <summary>
    /// Font of the editor body: a family name, an HTML size and the style flags. An empty name is
    /// the null font.
    /// </summary>
    public struct HtmlFontProperty
    {
        public HtmlFontProperty(string name)
            : this(name, HtmlFontSize.Default, false, false, false, false, false, false)
        {
        }

        public HtmlFontProperty(string name, HtmlFontSize size, bool bold, bool italic, bool underline)
            : this(name, size, bold, italic, underline, false, false, false)
        {
        }

        public HtmlFontProperty(string name, HtmlFontSize size, bool bold, bool italic, bool underline, bool strikeout, bool subscript, bool superscript)
            : this()
        {
            Name = name;
            Size = size;
            Bold = bold;
            Italic = italic;
            Underline = underline;
            Strikeout = strikeout;
            Subscript = subscript;
            Superscript = superscript;
        }

        public HtmlFontProperty(Font font)
            : this(font.Name, HtmlFontConversion.FontSizeToHtml(font.SizeInPoints), font.Bold, font.Italic, font.Underline, font.Strikeout, false, false)
        {
        }

        public string Name { get; set; }

        public HtmlFontSize Size { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Underline { get; set; }

        public bool Strikeout { get; set; }

        public bool Subscript { get; set; }

        public bool Superscript { get; set; }

        public override string ToString()
        {
            return string.Format("{0}, {1}", Name, Size);
        }

        public static bool IsNull(HtmlFontProperty font)
        {
            return string.IsNullOrEmpty(font.Name);
        }

        public static bool IsNotNull(HtmlFontProperty font)
        {
            return !IsNull(font);
        }

        public static bool IsEqual(HtmlFontProperty font1, HtmlFontProperty font2)
        {
            return string.Equals(font1.Name, font2.Name, System.StringComparison.OrdinalIgnoreCase) && font1.Size == font2.Size
                && font1.Bold == font2.Bold && font1.Italic == font2.Italic && font1.Underline == font2.Underline
                && font1.Strikeout == font2.Strikeout && font1.Subscript == font2.Subscript && font1.Superscript == font2.Superscript;
        }

        public static bool IsNotEqual(HtmlFontProperty font1, HtmlFontProperty font2)
        {
            return !IsEqual(font1, font2);
        }
    }

    /// <summary>
    /// The seven HTML font sizes (font size="1" to "7"), with Default for none set.
    /// </summary>
    public enum HtmlFontSize
    {
        Default = 0,
        xxSmall = 1,
        xSmall = 2,
        Small = 3,
        Medium = 4,
        Large = 5,
        xLarge = 6,
        xxLarge = 7
    }

    /// <summary>
    /// Conversions between HtmlFontProperty values and CSS style values.
    /// </summary>
    public static class HtmlFontConversion
    {
        private static readonly string[] SizeNames = { string.Empty, "xx-small", "x-small", "small", "medium", "large", "x-large", "xx-large" };
        private static readonly float[] SizePoints = { 0f, 7.5f, 10f, 12f, 13.5f, 18f, 24f, 36f };

        public static string HtmlFontSizeString(HtmlFontSize size)
        {
            return SizeNames[(int)size];
        }

        public static string HtmlFontBoldString(bool bold)
        {
            return bold ? "bold" : "normal";
        }

        public static bool IsStyleBold(string fontWeight)
        {
            int weight;
            return string.Equals(fontWeight, "bold", System.StringComparison.OrdinalIgnoreCase) || string.Equals(fontWeight, "bolder", System.StringComparison.OrdinalIgnoreCase)
                || (int.TryParse(fontWeight, out weight) && weight >= 600);
        }

        public static bool IsStyleItalic(string fontStyle)
        {
            return string.Equals(fontStyle, "italic", System.StringComparison.OrdinalIgnoreCase) || string.Equals(fontStyle, "oblique", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The HTML size whose point size is nearest to the given one.
        /// </summary>
        public static HtmlFontSize FontSizeToHtml(float points)
        {
            int nearest = 1;
            for (int i = 2; i < SizePoints.Length; i++)
            {
                if (System.Math.Abs(SizePoints[i] - points) < System.Math.Abs(SizePoints[nearest] - points))
                {
                    nearest = i;
                }
            }
            return (HtmlFontSize)nearest;
        }
    }
}
