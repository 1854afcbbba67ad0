using System.Drawing;

/// <summary>
/// A window's rectangle on the screen, offered as a capture target under the cursor.
/// </summary>
public sealed class HitArea
{
    private Rectangle rectangle;

    public HitArea(Rectangle rectangle)
    {
        this.rectangle = rectangle;
    }

    /// <summary>
    /// Rectangle is a struct, so callers get a copy and cannot change the stored one.
    /// </summary>
    public Rectangle GetRectangle()
    {
        return this.rectangle;
    }
}
