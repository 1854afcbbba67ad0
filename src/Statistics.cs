/// <summary>
/// Mutable holder for minimum and maximum X and Y, plus left and top padding.
/// </summary>
public sealed class Statistics
{
    public int MinX;
    public int MinY;
    public int MaxX;
    public int MaxY;
    public int PaddingLeft;
    public int PaddingTop;
}
