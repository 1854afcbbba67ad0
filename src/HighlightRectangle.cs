/*
 * A report shape that paints its bounds as a translucent light-blue fill with a blue outline. It
 * answers every HitTest with false and every GetHandleIndexAt with -1, so neither test ever
 * selects it. Clone creates a fresh instance, copies the bounds, and then hands the rest of the
 * base state to CopyTo.
 */
using System.Drawing;

internal sealed class HighlightRectangle : OutlineRectangle
{
    public HighlightRectangle() : this(0, 0, 1, 1)
    {
    }

    public HighlightRectangle(int x, int y, int width, int height)
    {
        SetBounds(new Rectangle(x, y, width, height));
        ApplyDefaults();
    }

    public override void MoveBy(int dx, int dy)
    {
        bounds.X += dx;
        bounds.Y += dy;
    }

    public override ReportBase Clone()
    {
        HighlightRectangle copy = new HighlightRectangle();
        copy.SetBounds(((ReportBase)this).GetBounds());
        this.CopyTo(copy);
        ReportBase result = copy;
        return result;
    }

    public override bool HitTest(Point point)
    {
        return false;
    }

    public override int GetHandleIndexAt(Point point)
    {
        return -1;
    }

    public override void Draw(Graphics g)
    {
        Rectangle rect = OutlineRectangle.Normalized(((ReportBase)this).GetBounds());
        // Nothing is drawn unless IsSizable accepts the raw bounds. The fill comes first so that
        // the outline stays on top of it.
        bool visible = DrawingExtensions.IsSizable(((ReportBase)this).GetBounds());
        if (visible)
        {
            using (Pen pen = new Pen(Color.FromArgb(66, 133, 244)))
            {
                using (Brush fill = new SolidBrush(Color.FromArgb(60, 153, 204, 255)))
                {
                    g.FillRectangle(fill, rect);
                    g.DrawRectangle(pen, rect);
                }
            }
        }
    }

    public override ShapeKind Describe()
    {
        return ShapeKind.Highlight;
    }
}
