using System.Collections.Generic;

/// <summary>
/// The formula reply: errorCode and Result.regions[].lines[][] with each item's type and text.
/// </summary>
public sealed class FormulaReply
{
    /// <summary>
    /// These types only hold data. Nothing checks that Result or its lists are set, so any may be
    /// null.
    /// </summary>
    public sealed class BaiduOcrResponse
    {
        public string errorCode { get; set; }
        public FormulaResult Result { get; set; }
    }

    public sealed class FormulaResult
    {
        public List<FormulaRegion> regions { get; set; }
    }

    public sealed class FormulaRegion
    {
        /// <summary>
        /// The outer list holds lines. Each inner list holds one line's items in sequence.
        /// </summary>
        public List<List<FormulaItem>> lines { get; set; }
    }

    public sealed class FormulaItem
    {
        public string type { get; set; }
        public string text { get; set; }
    }
}
