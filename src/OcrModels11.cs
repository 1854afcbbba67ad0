/*
 * Nested property classes describe a response: a status code, message, duration and version wrap
 * one page with size and angle, which holds tables made of cells, and each cell holds word entries
 * with text, score and positions. RenderSettings keeps a color, a label and a caption in static
 * fields, so one value is shared by every caller in the process and the last set wins.
 */
using System.Collections.Generic;

public sealed class OcrModels11
{
    public sealed class OcrWord2
    {
        public int angle { get; set; }
        public string Text { get; set; }
        public int direction { get; set; }
        public int handwritten { get; set; }
        public List<int> position { get; set; }
        public double score { get; set; }
        public string Type { get; set; }
    }

    public sealed class OcrPage
    {
        public int angle { get; set; }
        public int height { get; set; }
        public List<OcrTable> tables { get; set; }
        public int width { get; set; }
    }

    public sealed class OcrResult2
    {
        public int Code { get; set; }
        public string message { get; set; }
        public int duration { get; set; }
        public OcrPage result { get; set; }
        public string version { get; set; }
    }

    public sealed class OcrTable
    {
        /// <summary>
        /// Nothing here keeps the counts of these lists equal to table_rows or table_cols, and
        /// every list stays null until it is assigned.
        /// </summary>
        public List<int> height_of_rows { get; set; }
        public string Type { get; set; }
        public List<OcrTableCell> table_cells { get; set; }
        public int table_rows { get; set; }
        public List<int> width_of_cols { get; set; }
        public List<int> position { get; set; }
        public List<string> lines { get; set; }
        public int table_cols { get; set; }
    }

    public sealed class OcrTableCell
    {
        public int end_row { get; set; }
        public List<int> position { get; set; }
        public int end_col { get; set; }
        /// <summary>
        /// Start and end indices are plain ints with no check that the start comes before the end
        /// or that both fall inside the table.
        /// </summary>
        public int start_row { get; set; }
        public int start_col { get; set; }
        public List<OcrWord2> lines { get; set; }
        public string Text { get; set; }
    }
}

public sealed class RenderSettings
{
    /// <summary>
    /// Until a setter runs, the getters return default(Color) for the color and null for both
    /// strings.
    /// </summary>
    private static System.Drawing.Color highlightColor;

    private static string label;

    private static string caption;

    public static void SetHighlightColor(System.Drawing.Color value)
    {
        highlightColor = value;
    }

    public static System.Drawing.Color GetHighlightColor()
    {
        return highlightColor;
    }

    public static void SetLabel(string value)
    {
        label = value;
    }

    public static string GetLabel()
    {
        return label;
    }

    public static void SetCaption(string value)
    {
        caption = value;
    }

    public static string GetCaption()
    {
        return caption;
    }
}
