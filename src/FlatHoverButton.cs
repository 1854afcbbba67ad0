using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Flat button with optional outer border, inner frame, left edge line and a fill on hover.
/// </summary>
public class FlatHoverButton : Button
{
    private bool innerFrame;
    private bool leftLine;
    private bool hoverFill;
    private bool hovered;

    public FlatHoverButton()
    {
        FlatStyle = FlatStyle.Flat;
    }

    public void SetInnerFrame(bool value)
    {
        innerFrame = value;
        Invalidate();
    }

    public void SetBorder(bool value)
    {
        FlatAppearance.BorderSize = value ? 1 : 0;
    }

    public void SetLeftLine(bool value)
    {
        leftLine = value;
        Invalidate();
    }

    public void SetHoverFill(bool value)
    {
        hoverFill = value;
        Invalidate();
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        hovered = true;
        base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        hovered = false;
        base.OnMouseLeave(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Extras are drawn after the base paint, so they sit over the text. The fill's alpha of 40
        // keeps the text visible.
        base.OnPaint(e);
        using (Pen pen = new Pen(SharedState.HighlightColor))
        {
            if (hoverFill && hovered)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(40, SharedState.HighlightColor)))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            if (innerFrame)
            {
                // DrawRectangle covers width+1 pixels. With Width 100 the frame spans x 2 to 97,
                // leaving 2 pixels free on each side.
                e.Graphics.DrawRectangle(pen, 2, 2, Width - 5, Height - 5);
            }
            if (leftLine)
            {
                // A vertical line on column 0, the left edge.
                e.Graphics.DrawLine(pen, 0, 0, 0, Height);
            }
        }
    }
}
