using System.Collections.Generic;

/// <summary>
/// The line JSON the local engine returns: each line with its text, its box as eight ints
/// (left-top, right-top, right-bottom, left-bottom, x then y) and its words in the same form.
/// </summary>
public sealed class RawOcrModel
{
    public sealed class LineResult
    {
        public List<LineItem> lines { get; set; }
    }

    public sealed class LineItem
    {
        public string text { get; set; }
        public List<int> bbox { get; set; }
        public List<LocalOcrWord> words { get; set; }
    }

    public sealed class LocalOcrWord
    {
        public string text { get; set; }
        public List<int> bbox { get; set; }
    }
}
