using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Numbered region marker of the number tool: a round badge at the press point with its label
/// ("第1区", "第2区"...) beside it.
/// </summary>
internal sealed partial class RegionNumberMarker : ReportBase
{
    private Rectangle bounds;

    public RegionNumberMarker(int x, int y, AnnotationForm form)
    {
        ApplyDefaults();
        int size = DpiHelper.ScaleByDpi(24);
        bounds = new Rectangle(x - size / 2, y - size / 2, size, size);
    }

    public override Rectangle GetBounds()
    {
        return bounds;
    }

    public override void SetBounds(Rectangle l)
    {
        bounds = l;
    }

    public override ShapeKind Describe()
    {
        return ShapeKind.Region;
    }

    public override Rectangle GetPaddedBounds()
    {
        Rectangle rectangle = bounds;
        rectangle.Width += DpiHelper.ScaleByDpi(80);
        rectangle.Inflate(DpiHelper.ScaleByDpi(3), DpiHelper.ScaleByDpi(3));
        return rectangle;
    }

    public override void Draw(Graphics g)
    {
        g.SmoothingMode = SmoothingMode.HighQuality;
        using (SolidBrush brush = new SolidBrush(GetColor()))
        using (Font font = new Font(FontFamily.GenericSansSerif, bounds.Height / 2f, FontStyle.Bold, GraphicsUnit.Pixel))
        {
            g.FillEllipse(brush, bounds);
            if (Label != null)
            {
                g.DrawString(Label, font, brush, bounds.Right + DpiHelper.ScaleByDpi(2), bounds.Y + bounds.Height / 4f);
            }
        }
    }

    public override bool HitTest(Point l)
    {
        return bounds.Contains(l);
    }

    public override int GetHandleIndexAt(Point l)
    {
        return HitTest(l) ? 0 : -1;
    }

    public override void MoveBy(int l, int m)
    {
        bounds.Offset(l, m);
    }
}
