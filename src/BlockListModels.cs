using System.Collections.Generic;
using System.Drawing;

public sealed class BlockListModels
{
    public sealed class BlockList
    {
        /// <summary>
        /// Starts null, so a reader must check it before enumerating. Nothing here stops it from
        /// being empty.
        /// </summary>
        public List<TextBlock> result { get; set; }
        public bool isHasLocation { get; set; }
    }

    /// <summary>
    /// Four corner points of a recognised text region, with its text and angle.
    /// </summary>
    public sealed class TextBlock
    {
        private Point lefttop;
        private Point righttop;
        private Point leftdown;
        private Point rightdown;
        private string text;
        private double degree;
        /// <summary>
        /// Point is a struct, so each corner getter returns a copy. Assign a whole Point to move a
        /// corner.
        /// </summary>
        public Point TopLeft { get => lefttop; set => lefttop = value; }
        public Point TopRight { get => righttop; set => righttop = value; }
        public Point BottomLeft { get => leftdown; set => leftdown = value; }
        public Point BottomRight { get => rightdown; set => rightdown = value; }
        public string Text { get => text; set => text = value; }
        public double Angle { get => degree; set => degree = value; }
    }
}
