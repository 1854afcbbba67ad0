using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Table of thumbnails, double-buffered when BitmapCache is set, with an optional image in the
/// bottom-right corner.
/// </summary>
public sealed class ThumbnailTableLayout : TableLayoutPanel
{
    public bool BitmapCache
    {
        get { return DoubleBuffered; }
        set { DoubleBuffered = value; }
    }

    public bool DrawDisabled { get; set; }

    public Image RightBottom { get; set; }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Drawing after the base paint puts the image on top of the cells.
        base.OnPaint(e);
        if (RightBottom != null)
        {
            // Sits flush with the client area's bottom-right. An image larger than the client area
            // gets negative coordinates and is clipped.
            e.Graphics.DrawImage(RightBottom, ClientSize.Width - RightBottom.Width, ClientSize.Height - RightBottom.Height);
        }
    }
}
