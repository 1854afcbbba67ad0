using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Bounds of the screen the cursor is on.
/// </summary>
public static class DisplayArea
{
    public static Rectangle GetBounds()
    {
        // These are the full screen bounds, which include the taskbar area, unlike WorkingArea.
        return Screen.FromPoint(Cursor.Position).Bounds;
    }
}
