/*
 * Holds a freehand curve as an ordered list of points and implements the shape operations for it.
 * These cover drawing it as a cardinal spline, reporting bounds, hit-testing, exposing each point
 * as a drag handle, and moving or reshaping it. Hit-testing relies on a widened outline that
 * BuildOutline creates on first use and caches, and that DisposeGraphics throws away. ResizeHandle
 * and MoveBy drop that cache after changing points, so the next HitTest rebuilds it from the new
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

internal sealed class FreeCurveShape : ReportBase
{
    public List<Point> Points;
    public FreeCurveShape()
    {
        Points = new List<Point>();
        ApplyDefaults();
    }
    /// <summary>
    /// Seeds the curve with its start and end point; further points come through AddPoint.
    /// </summary>
    public FreeCurveShape(int x1, int y1, int x2, int y2)
    {
        Points = new List<Point>();
        Points.Add(new Point(x1, y1));
        Points.Add(new Point(x2, y2));
        ApplyDefaults();
    }
    public override ShapeKind Describe()
    {
        return ShapeKind.FREE_CURVE;
    }
    public override ReportBase Clone()
    {
        // Point is a value type, so adding each one fills the copy's own list, and later edits to
        // either shape's points leave the other untouched.
        FreeCurveShape copy = new FreeCurveShape();
        foreach (Point point in Points)
        {
            copy.Points.Add(point);
        }
        CopyTo(copy);
        return copy;
    }
    public override void Draw(Graphics g)
    {
        g.SmoothingMode = SmoothingMode.HighQuality;
        using (Pen pen = new Pen(GetColor(), GetLineWidth()))
        using (GraphicsPath path = new GraphicsPath())
        {
            path.AddCurve(Points.ToArray());
            g.DrawPath(pen, path);
        }
    }
    public override Rectangle GetPaddedBounds()
    {
        using (GraphicsPath path = new GraphicsPath())
        {
            // The box is measured on a curve built with tension 7, not on the default-tension
            // curve that Draw strokes.
            path.AddCurve(Points.ToArray(), 7f);
            RectangleF bounds = path.GetBounds();
            if (IsPaddingEnabled())
            {
                // When IsPaddingEnabled() is true, the box grows by a DPI-scaled 5 pixels on each side.
                // Rectangle.Ceiling rounds each value up.
                int padding = DpiHelper.ScaleByDpi(5);
                bounds.Inflate(padding, padding);
            }
            return Rectangle.Ceiling(bounds);
        }
    }
    public Rectangle GetEndpointBounds()
    {
        // Reads the last point, so an empty Points list throws. The result is a DPI-scaled 1x1 box
        // at the curve's end, padded the same way as GetPaddedBounds.
        Point last = Points[Points.Count - 1];
        Rectangle bounds = new Rectangle(last.X, last.Y, DpiHelper.ScaleByDpi(1), DpiHelper.ScaleByDpi(1));
        if (IsPaddingEnabled())
        {
            int padding = DpiHelper.ScaleByDpi(5);
            bounds.Inflate(padding, padding);
        }
        return Rectangle.Ceiling(bounds);
    }
    public void AddPoint(Point point)
    {
        Points.Add(point);
    }
    public override bool HitTest(Point point)
    {
        // The outline is built only if none is cached, so the region tested reflects the points as
        // of the last DisposeGraphics.
        BuildOutline();
        return GetHitRegion().IsVisible(point);
    }
    protected void DisposeGraphics()
    {
        if (GetPath() != null)
        {
            GetPath().Dispose();
            base.SetPath(null);
        }
        if (GetPathPen() != null)
        {
            GetPathPen().Dispose();
            base.SetPathPen(null);
        }
        if (GetHitRegion() != null)
        {
            GetHitRegion().Dispose();
            base.SetHitRegion(null);
        }
    }
    protected void BuildOutline()
    {
        // A cached path means the outline is current, because DisposeGraphics clears it whenever
        // points move.
        if (GetPath() != null)
        {
            return;
        }
        SetPath(new GraphicsPath());
        // Widening the curve with a 20-pixel pen turns the thin line into a band about 10 pixels
        // to each side, so clicks near the curve count as hits.
        SetPathPen(new Pen(Color.Black, 20f));
        GetPath().AddCurve(Points.ToArray());
        // If Widen throws, the exception is swallowed and the region is built from the unwidened
        // curve.
        try
        {
            GetPath().Widen(GetPathPen());
        }
        catch (Exception) { }
        GetPath().CloseAllFigures();
        SetHitRegion(new Region(GetPath()));
    }
    public override int GetHandleCount()
    {
        return Points.Count;
    }
    public override Point GetHandlePoint(int handle)
    {
        // Handles are numbered from 1, and out-of-range numbers are clamped: 0 reads Points[0],
        // and 5 on a three-point curve reads Points[2]. With no points the clamp gives 0 and the
        // index throws.
        if (handle < 1)
        {
            handle = 1;
        }
        if (handle > Points.Count)
        {
            handle = Points.Count;
        }
        return Points[handle - 1];
    }
    public override void ResizeHandle(Point point, int handle)
    {
        if (handle < 1)
        {
            handle = 1;
        }
        if (handle > Points.Count)
        {
            handle = Points.Count;
        }
        Points[handle - 1] = point;
        // Drops the cached outline so the next HitTest rebuilds it around the moved point.
        DisposeGraphics();
    }
    public override void MoveBy(int dx, int dy)
    {
        int count = Points.Count;
        for (int i = 0; i < count; i++)
        {
            Points[i] = new Point(Points[i].X + dx, Points[i].Y + dy);
        }
        DisposeGraphics();
    }
}
