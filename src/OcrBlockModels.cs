using System.Collections.Generic;

/// <summary>
/// The block reply: data.block[].line[] with each line's words and its top-left/right-bottom box.
/// </summary>
public sealed class OcrBlockModels
{
    /// <summary>
    /// Property names mirror the reply's JSON keys, so renaming one stops it binding unless the
    /// name is mapped.
    /// </summary>
    public sealed class OcrBlockResponse
    {
        public BlockData data { get; set; }
    }

    public sealed class BlockData
    {
        public List<Block> block { get; set; }
    }

    public sealed class Block
    {
        public List<Line> line { get; set; }
    }

    public sealed class Line
    {
        public List<Word> word { get; set; }
        public OcrBlockInfo location { get; set; }
    }

    public sealed class Word
    {
        public string content { get; set; }
    }

    public sealed class OcrBlockInfo
    {
        /// <summary>
        /// A box is two corners; width is right_bottom.x minus top_left.x, so 10 to 60 gives 50.
        /// </summary>
        public Corner top_left { get; set; }
        public Corner right_bottom { get; set; }
    }

    public sealed class Corner
    {
        public int x { get; set; }
        public int y { get; set; }
    }
}
