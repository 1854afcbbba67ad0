using System.Drawing;

/// <summary>
/// One recognised text region: its text, its four corners (left-top, right-top, right-bottom,
/// left-bottom) and its angle. The engines fill it under several names; each name reads or writes
/// the same fields.
/// </summary>
public sealed class TextBlock
{
    private Point lefttop;
    private Point righttop;
    private Point rightdown;
    private Point leftdown;
    private string text;
    private double degree;
    private Rectangle drawnBounds;

    public Point LeftTop { get => lefttop; set => lefttop = value; }
    public Point RightTop { get => righttop; set => righttop = value; }
    public Point RightDown { get => rightdown; set => rightdown = value; }
    public Point LeftDown { get => leftdown; set => leftdown = value; }
    public string Text { get => text; set => text = value; }
    public double Angle { get => degree; set => degree = value; }

    /// <summary>
    /// Char and the Point-suffixed names are aliases. Writing through any of them overwrites the
    /// same field as Text or the corner properties.
    /// </summary>
    public string Char { get => text; set => text = value; }
    public Point LeftTopPoint { get => lefttop; set => lefttop = value; }
    public Point RightTopPoint { get => righttop; set => righttop = value; }
    public Point RightBottomPoint { get => rightdown; set => rightdown = value; }
    public Point LeftBottomPoint { get => leftdown; set => leftdown = value; }

    public void SetText(string value) { text = value; }
    public void SetAngle(double value) { degree = value; }
    public void SetTopLeft(Point value) { lefttop = value; }
    public void SetTopRight(Point value) { righttop = value; }
    public void SetBottomRight(Point value) { rightdown = value; }
    public void SetBottomLeft(Point value) { leftdown = value; }
    public void SetLeftTop(Point value) { lefttop = value; }
    public void SetRightTop(Point value) { righttop = value; }
    public void SetRightBottom(Point value) { rightdown = value; }
    public void SetLeftBottom(Point value) { leftdown = value; }

    /// <summary>
    /// Despite the name, each Add method replaces the corner rather than accumulating it. Calling
    /// one twice keeps only the second point.
    /// </summary>
    public void AddTopRight(Point value) { righttop = value; }
    public void AddBottomRight(Point value) { rightdown = value; }
    public void AddBottomLeft(Point value) { leftdown = value; }

    /// <summary>
    /// The preview reads the left-top corner back, stores the bounds it drew the text into, and
    /// reads the text.
    /// </summary>
    public Point GetLeftTop() { return lefttop; }
    /// <summary>
    /// Stored as a copy of the rectangle. Later changes to the caller's value do not reach it.
    /// </summary>
    public void SetDrawnBounds(Rectangle value) { drawnBounds = value; }
    public string GetText() { return text; }

    /// <summary>
    /// The rectangle spanned by the left-top and right-bottom corners.
    /// </summary>
    public Rectangle GetBounds()
    {
        // Uses only the left-top and right-bottom corners and ignores Angle. For example, (10,20)
        // and (110,60) give X 10, Y 20, width 100, height 40. If the right-bottom corner is left
        // of or above the left-top corner, width or height comes out negative.
        return new Rectangle(lefttop.X, lefttop.Y, rightdown.X - lefttop.X, rightdown.Y - lefttop.Y);
    }
}
