using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Line connector between StartPoint (handle 1) and EndPoint (handle 2); every index other than 1
/// resolves to EndPoint.
/// </summary>
internal sealed class CurveConnector : ReportBase
{
    public Point StartPoint;

    public Point EndPoint;

    /// <summary>
    /// Starts at (0,0)-(1,0) so the two ends differ; HitTest treats equal ends as never hit.
    /// </summary>
    public CurveConnector() : this(0, 0, 1, 0)
    {
    }

    public CurveConnector(int x1, int y1, int x2, int y2)
    {
        this.StartPoint.X = x1;
        this.StartPoint.Y = y1;
        this.EndPoint.X = x2;
        this.EndPoint.Y = y2;
        this.ApplyDefaults();
    }

    /// <summary>
    /// Bounds of the path through both points. With padding on, each side grows by the DPI-scaled
    /// 10, so (0,0,100,0) becomes (-10,-10,120,20) at 100% scale. Ceiling rounds outward, so
    /// fractional edges are not clipped.
    /// </summary>
    public override Rectangle GetPaddedBounds()
    {
        Rectangle result;
        using (GraphicsPath graphicsPath = this.CreatePath())
        {
            RectangleF bounds = graphicsPath.GetBounds();
            if (this.IsPaddingEnabled())
            {
                int value = DpiHelper.ScaleByDpi(10);
                bounds.Inflate(value, value);
            }
            result = Rectangle.Ceiling(bounds);
        }
        return result;
    }

    private GraphicsPath CreatePath()
    {
        GraphicsPath graphicsPath = new GraphicsPath();
        graphicsPath.AddCurve(new Point[] { this.StartPoint, this.EndPoint }, 0.7f);
        return graphicsPath;
    }

    public override ReportBase Clone()
    {
        // Uses the default constructor and then overwrites both points; CopyTo then carries the
        // base-class state.
        CurveConnector connector = new CurveConnector();
        connector.StartPoint = this.StartPoint;
        connector.EndPoint = this.EndPoint;
        this.CopyTo(connector);
        return connector;
    }

    public override void Draw(Graphics g)
    {
        // Nothing is drawn unless the overlay flag holds. The pen is green, or black while
        // running, and is disposed before returning.
        bool flag = !OverlayState.Current.bft.klb();
        if (!flag)
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Pen pen = new Pen(Color.Green, 1f);
            bool flag2 = OverlayState.GetRunning();
            if (flag2)
            {
                pen.Color = Color.Black;
            }
            g.DrawLine(pen, this.StartPoint.X, this.StartPoint.Y, this.EndPoint.X, this.EndPoint.Y);
            pen.Dispose();
        }
    }

    public override int GetHandleCount()
    {
        return 2;
    }

    public override Point GetHandlePoint(int pointIndex)
    {
        bool flag = pointIndex == 1;
        Point result;
        if (flag)
        {
            result = this.StartPoint;
        }
        else
        {
            result = this.EndPoint;
        }
        return result;
    }

    /// <summary>
    /// Returns 1..2 for a handle square under pt when selected, 0 for a hit on the line, and -1
    /// otherwise. Handles are tested first, so a handle wins over the line beneath it.
    /// </summary>
    public override int GetHandleIndexAt(Point pt)
    {
        bool flag = !OverlayState.Current.bft.klb();
        int result;
        if (flag)
        {
            result = -1;
        }
        else
        {
            bool flag2 = !OverlayState.Current.bfz.klb();
            if (flag2)
            {
                result = -1;
            }
            else
            {
                bool flag3 = this.IsSelected();
                if (flag3)
                {
                    for (int i = 1; i <= this.GetHandleCount(); i++)
                    {
                        bool flag4 = this.GetHandleSquare(i).Contains(pt);
                        if (flag4)
                        {
                            result = i;
                            return result;
                        }
                    }
                }
                bool flag5 = this.HitTest(pt);
                if (flag5)
                {
                    result = 0;
                }
                else
                {
                    result = -1;
                }
            }
        }
        return result;
    }

    public override bool HitTest(Point pt)
    {
        bool flag = !OverlayState.Current.bft.klb();
        bool result;
        if (flag)
        {
            result = false;
        }
        else
        {
            bool flag2 = !OverlayState.Current.bfz.klb();
            if (flag2)
            {
                result = false;
            }
            else
            {
                // A zero-length connector is never hit.
                bool flag3 = this.StartPoint == this.EndPoint;
                if (flag3)
                {
                    result = false;
                }
                else
                {
                    GraphicsPath graphicsPath = new GraphicsPath();
                    // Widening with a 20-pixel pen lets clicks up to about 10 pixels either side
                    // of the segment count as hits.
                    Pen pen = new Pen(Color.Black, 20f);
                    bool result2;
                    try
                    {
                        graphicsPath.AddLine(this.StartPoint.X, this.StartPoint.Y, this.EndPoint.X, this.EndPoint.Y);
                        graphicsPath.Widen(pen);
                        result2 = graphicsPath.IsVisible(pt);
                    }
                    finally
                    {
                        if (pen != null)
                        {
                            pen.Dispose();
                        }
                    }
                    result = result2;
                }
            }
        }
        return result;
    }

    public override Cursor GetHandleCursor(int pointIndex)
    {
        Cursor result;
        // Every index maps to the same cursor.
        switch (pointIndex)
        {
            case 1:
                result = CursorSet.CursorOne;
                break;
            case 2:
                result = CursorSet.CursorOne;
                break;
            default:
                result = CursorSet.CursorOne;
                break;
        }
        return result;
    }

    public override void ResizeHandle(Point pos, int pointIndex)
    {
        Rectangle bounds = OverlayState.Current.kif();
        // Positions outside the kif() rectangle are ignored entirely.
        bool flag = bounds.Contains(pos);
        if (flag)
        {
            // Only the X of pos is used, and both ends take StartPoint.Y, which keeps the
            // connector horizontal.
            bool flag2 = pointIndex == 1;
            if (flag2)
            {
                this.StartPoint = new Point(pos.X, this.StartPoint.Y);
            }
            else
            {
                this.EndPoint = new Point(pos.X, this.StartPoint.Y);
            }
        }
    }

    public override void MoveHandle(Point pos, int pointIndex, bool horizontal)
    {
        float angle = 45f;
        float tolorance = 0f;
        switch (pointIndex)
        {
            case 1:
                // When horizontal is set, the moved end snaps to 45-degree steps around the fixed
                // end, with zero tolerance.
                this.StartPoint = (horizontal ? ReportBase.SnapToAngle(this.EndPoint, pos, angle, tolorance) : pos);
                break;
            case 2:
                this.EndPoint = (horizontal ? ReportBase.SnapToAngle(this.StartPoint, pos, angle, tolorance) : pos);
                break;
        }
    }

    /// <summary>
    /// Only yOffset is applied; xOffset leaves both X coordinates unchanged.
    /// </summary>
    public override void MoveBy(int xOffset, int yOffset)
    {
        this.StartPoint.Y = this.StartPoint.Y + yOffset;
        this.EndPoint.Y = this.EndPoint.Y + yOffset;
    }

    public override ShapeKind Describe()
    {
        return ShapeKind.Connector;
    }
}
