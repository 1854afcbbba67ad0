using System.Drawing;

/// <summary>
/// A text box the table detector works on: its text, its bounds, and the bounds it had before
/// the detector moved it.
/// </summary>
public sealed class TableDetectorBlock
{
    /// <summary>
    /// Rectangle is a struct, so OriginalBounds keeps its own copy, and later changes to Bounds
    /// leave it as it was.
    /// </summary>
    public string Text { get; set; }
    public Rectangle Bounds { get; set; }
    public Rectangle OriginalBounds { get; set; }
}
