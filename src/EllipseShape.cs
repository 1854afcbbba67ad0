/*
 * An outline ellipse shape that keeps its bounds in OutlineRectangle, draws an anti-aliased
 * ellipse inside them, and counts a point as a hit only when it lies near the outline.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

internal sealed class EllipseShape : OutlineRectangle
{
    public EllipseShape()
        : this(0, 0, 1, 1)
    {
    }

    public EllipseShape(int x, int y, int width, int height)
    {
        SetBounds(new Rectangle(x, y, width, height));
        ApplyDefaults();
    }

    public override ReportBase Clone()
    {
        EllipseShape shape = new EllipseShape();
        shape.SetBounds(this.GetBounds());
        // The clone starts from the 1-by-1 default; the bounds are copied explicitly and then
        // CopyTo is applied to it.
        CopyTo(shape);
        return shape;
    }

    public override void Draw(Graphics graphics)
    {
        graphics.SmoothingMode = SmoothingMode.HighQuality;
        Rectangle bounds = OutlineRectangle.Normalized(GetBounds());
        // Bounds that fail IsSizable are not painted at all.
        if (DrawingExtensions.IsSizable(bounds))
        {
            Pen pen = new Pen(Color.White);
            pen.Color = GetColor();
            pen.Width = DpiHelper.ScaleByDpi(GetLineWidth());
            // Flagged shapes get a dash pattern of 3 on, 3 off.
            if (IsFlagged())
            {
                pen.DashPattern = new float[2]
                {
                    3f,
                    3f
                };
            }
            graphics.DrawEllipse(pen, OutlineRectangle.Normalized(GetBounds()));
            pen.Dispose();
        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public override ShapeKind Describe()
    {
        return ShapeKind.Ellipse;
    }

    public override bool HitTest(Point point)
    {
        Rectangle rectangle = DrawingExtensions.Normalized(GetBounds());
        Rectangle rectangle2 = new Rectangle(rectangle.X - 5, rectangle.Y - 5, rectangle.Width + 10, rectangle.Height + 10);
        Rectangle rectangle3 = new Rectangle(rectangle.X + 5, rectangle.Y + 5, rectangle.Width - 10, rectangle.Height - 10);
        // A hit means the point is inside an ellipse grown by 5 px on each side but outside one
        // shrunk by 5 px. Example: bounds 0,0,100,50 give an outer ellipse of -5,-5,110,60 and an
        // inner one of 5,5,90,40. The centre 50,25 lies in both, so it is not a hit.
        if (IsInEllipseRing(rectangle2, point) && !IsInEllipseRing(rectangle3, point))
        {
            return true;
        }
        return false;
    }

    public bool IsInEllipseRing(Rectangle rectangle, Point point)
    {
        // A new path is built on each call and disposed on both returns; IsVisible tests the
        // filled ellipse, not just its edge.
        GraphicsPath graphicsPath = new GraphicsPath();
        graphicsPath.AddEllipse(rectangle);
        if (graphicsPath.IsVisible(point))
        {
            graphicsPath.Dispose();
            return true;
        }
        graphicsPath.Dispose();
        return false;
    }
}
