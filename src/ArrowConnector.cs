/*
 * Models a straight connector between two endpoints that can be drawn three ways: as a line with
 * custom arrow caps (Single, or Double for both ends) or as a filled arrow polygon (Filled). Every
 * drawing path first measures the segment and draws nothing when it is 6 pixels or shorter. Hit
 * testing and rectangle selection use line outlines widened by a pen, and the selection outline is
 * cached lazily in EnsureOutline. Every method that moves an endpoint calls
 * InvalidateCachedShapes, so the cached path, pen and region are rebuilt for the new geometry.
 * Handle 1 is the first endpoint and handle 2 is the second.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 线段对象：直线,箭头
/// </summary>
internal sealed class ArrowConnector : ReportBase
{
    /// <summary>
    /// Endpoints of the segment: handle 1 is m_Point1, and every other handle index maps to
    /// m_Point2.
    /// </summary>
    private Point m_Point1;
    private Point m_Point2;

#region 构造函数
    /// <summary>
    /// 构造函数
    /// </summary>
    public ArrowConnector()
        : this(0, 0, 1, 0)
    {
    }

    /// <summary>
    /// Cached selection outline: the segment widened by a 7-pixel pen, plus that pen and a Region
    /// built from the outline. EnsureOutline creates them, InvalidateCachedShapes disposes them,
    /// and OverlapsRect reads the region.
    /// </summary>
    private System.Drawing.Drawing2D.GraphicsPath m_GPath = null;
    private System.Drawing.Pen m_Pen = null;
    private System.Drawing.Region m_SelectRegion = null;

    /// <summary>
    /// The parameterless constructor passes (0,0)-(1,0), so a default connector is a 1-pixel
    /// horizontal segment, not a zero-length one.
    /// </summary>
    public ArrowConnector(int x1,int y1,int x2,int y2)
    {
        m_Point1.X = x1; m_Point1.Y=y1;
        m_Point2.X = x2; m_Point2.Y=y2;
        ApplyDefaults();
    }
#endregion
#region 构造图形路径及区域
    /// <summary>
    /// Bounds of the geometry from GetLinePath. When the shape is selected they grow by 8
    /// DPI-scaled pixels on every side. Rectangle.Ceiling rounds each value up to whole pixels.
    /// </summary>
    public override Rectangle GetPaddedBounds()
    {
        using (System.Drawing.Drawing2D.GraphicsPath myPath = GetLinePath())
        {
            RectangleF rect = myPath.GetBounds();
            if (IsSelected())
            {
                int extendSize = DpiHelper.ScaleByDpi(8);
                rect.Inflate(extendSize, extendSize);
            }
            return Rectangle.Ceiling(rect);
        }
    }
    /// <summary>
    /// 使用曲线构造直线的路径
    /// </summary>
    /// <returns></returns>
    private System.Drawing.Drawing2D.GraphicsPath GetCurvePath()
    {
        // A cardinal spline through only two points is a straight segment, so this path covers
        // just the line between the endpoints.
        System.Drawing.Drawing2D.GraphicsPath myPath = new System.Drawing.Drawing2D.GraphicsPath();
        System.Drawing.Point[] LinePs = new System.Drawing.Point[] { m_Point1, m_Point2 };
        myPath.AddCurve(LinePs, 0.7F);
        return myPath;
    }

    /// <summary>
    /// For Double the path is the plain segment. For other modes it is the arrow polygon, sized as
    /// if the pen were twice the line width. With a segment of 5 pixels or less the polygon is
    /// skipped and the path stays empty.
    /// </summary>
    private System.Drawing.Drawing2D.GraphicsPath GetLinePath()
    {
        System.Drawing.Drawing2D.GraphicsPath myPath = new System.Drawing.Drawing2D.GraphicsPath();

        if (GetEndCap() == EndCapMode.Double)
        {
            myPath = GetCurvePath();
        }
        else
        {
            System.Drawing.Pen myPen = new System.Drawing.Pen(GetColor(), GetLineWidth() * 2);//增宽

            AddArrowPolygon(myPath, myPen, m_Point1, m_Point2);
        }
        return myPath;
    }
#endregion
#region 辅助方法

    public override ReportBase Clone()
    {
        // Only the endpoints are copied here, and CopyTo carries the base state. The cache fields
        // are not copied, so the clone builds its own outline the first time it needs one.
        ArrowConnector P = new ArrowConnector();
        P.m_Point1 = m_Point1;
        P.m_Point2 = m_Point2;
        CopyTo(P);
        return P;
    }

    /// <summary>
    /// 获取两个点对应的画笔
    /// </summary>
    /// <param name="myColor"></param>
    /// <param name="penWidth"></param>
    /// <returns></returns>
    protected System.Drawing.Pen CreateArrowPen(System.Drawing.Color myColor, int penWidth)
    {
        // The cap shape is given in pen-width units: the tip is at the origin, two edges run back
        // to (±2,-6), and a curve through (0,-5) joins them. GDI+ scales it by the pen width.
        using (System.Drawing.Drawing2D.GraphicsPath myPath = new System.Drawing.Drawing2D.GraphicsPath())
        {
            int Leghth = 2;
            int A = 6;
            int B = 1;

            myPath.AddLine(new Point(0, 0), new Point(-Leghth, -A));
            myPath.AddCurve(new Point[] { new Point(-Leghth, -A), new Point(0, -A + B), new Point(Leghth, -A) });
            myPath.CloseFigure();

            System.Drawing.Drawing2D.CustomLineCap myCap = new System.Drawing.Drawing2D.CustomLineCap(myPath, null);
            // BaseInset of 5 (A minus B) sets how far the cap's base sits back from the end of the
            // line.
            myCap.BaseInset = A - B;//控制基座线长

            System.Drawing.Pen myPen = new System.Drawing.Pen(myColor, penWidth);
            myPen.CustomEndCap = myCap;
            //两点间距过短时，不加起点箭头
            if (VectorMath.Distance((FloatPoint)m_Point1, (FloatPoint)m_Point2) > A * penWidth * 2)
            {
                if (GetEndCap() == EndCapMode.Double)
                {
                    myPen.CustomStartCap = myCap;
                }
            }
            //连接处为圆形，令线段连接更顺畅
            myPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            return myPen;
        }
    }

    /// <summary>
    /// D is the Euclidean length of the segment, rounded to an int. The bounds are then set to a
    /// D-by-D square at the origin. Example: (0,0)-(3,4) gives D = 5, which fails the
    /// greater-than-6 test, so nothing is drawn.
    /// </summary>
    public void DrawConnector(Graphics g)
    {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        double D = System.Math.Sqrt((System.Math.Abs(m_Point1.X - m_Point2.X) * System.Math.Abs(m_Point1.X - m_Point2.X) + System.Math.Abs(m_Point1.Y - m_Point2.Y) * System.Math.Abs(m_Point1.Y - m_Point2.Y)));
        int SW = System.Convert.ToInt32(D);
        int SH = System.Convert.ToInt32(D);
        startPoint = m_Point1;
        endPoint = m_Point2;
        SetBounds(new Rectangle(0, 0, SW, SH));
        if ((SW > 6 || SH > 6))
        {
            Point P1 = new Point(m_Point1.X, m_Point1.Y);
            Point P2 = new Point(m_Point2.X, m_Point2.Y);
            Point[] ps = new System.Drawing.Point[] { P1, P2 };
            DrawLineWithCap(g, GetColor(), GetLineWidth(), ps);
        }
    }
    
    /// <summary>
    /// Repeats the steps of DrawConnector: measure, store the endpoints, set the bounds, and draw
    /// only when the length is over 6.
    /// </summary>
    public void DrawConnectorPreview(Graphics g)
    {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        double D = System.Math.Sqrt((System.Math.Abs(m_Point1.X - m_Point2.X) * System.Math.Abs(m_Point1.X - m_Point2.X) + System.Math.Abs(m_Point1.Y - m_Point2.Y) * System.Math.Abs(m_Point1.Y - m_Point2.Y)));
        int SW = System.Convert.ToInt32(D);
        int SH = System.Convert.ToInt32(D);
        startPoint = m_Point1;
        endPoint = m_Point2;
        SetBounds(new Rectangle(0, 0, SW, SH));
        if ((SW > 6 || SH > 6))
        {
            Point P1 = new Point(m_Point1.X, m_Point1.Y);
            Point P2 = new Point(m_Point2.X, m_Point2.Y);
            Point[] ps = new System.Drawing.Point[] { P1, P2 };
            DrawLineWithCap(g, GetColor(), GetLineWidth(), ps);
        }
    }

    /// <summary>
    /// 自由画，直线
    /// </summary>
    /// <param name="_g"></param>
    /// <param name="draw_color"></param>
    /// <param name="st"></param>
    /// <param name="PsArr"></param>
    public void DrawLineWithCap(Graphics _g, Color draw_color, int st, Point[] PsArr)
    {
        // Maps the line-width setting to a pen width: 1 becomes 2, 2 becomes 3, and 3 becomes 4.
        // Any other value, including 4 or more, becomes 1.
        int st2 = 1;
        if (st == 1)
            st2 = 2;
        else if (st == 2)
            st2 = 3;
        else if (st == 3)
            st2 = 4;
        // Nothing is drawn when the width setting is 0 or less, or when the color is fully
        // transparent. Only PsArr[0] and PsArr[1] are used, and the pen is disposed after the
        // single DrawLine.
        if (st > 0 && draw_color.A>0)
        {
            using (Pen pen = CreateArrowPen(draw_color, st2)) 
                _g.DrawLine(pen, PsArr[0], PsArr[1]);
        }
    }

    /// <summary>
    /// Single and Double both use DrawConnector, because CreateArrowPen itself adds the start cap
    /// for Double. Any mode other than these three draws nothing.
    /// </summary>
    public override void Draw(Graphics g)
    {
        if (GetEndCap() == EndCapMode.Double)
        {
            DrawConnector(g);
        }
        else if (GetEndCap() == EndCapMode.Single)
        {
            DrawConnector(g);
        }
        else if (GetEndCap() == EndCapMode.Filled)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            int dx = System.Math.Abs(m_Point1.X - m_Point2.X);
            int dy = System.Math.Abs(m_Point1.Y - m_Point2.Y);
            double D = System.Math.Sqrt(dx * dx + dy * dy);
            int SW = System.Convert.ToInt32(D);
            int SH = System.Convert.ToInt32(D);
            startPoint = m_Point1;
            endPoint = m_Point2;
            SetBounds(new Rectangle(0, 0, SW, SH));
            if (SW > 6 || SH > 6)
            {
                // The pen only carries the color and a width into FillArrow. There the width sizes
                // the head; the outline is not stroked with it.
                System.Drawing.Pen arrowPen = new System.Drawing.Pen(GetColor(), DpiHelper.ScaleByDpi(GetLineWidth() * 2));
                FillArrow(g, arrowPen, m_Point1, m_Point2);
                arrowPen.Dispose();
            }
        }
    }

    /// <summary>
    /// 把箭头轮廓加入路径
    /// </summary>
    private void AddArrowPolygon(System.Drawing.Drawing2D.GraphicsPath path, System.Drawing.Pen pen, Point start, Point end)
    {
        // Head size grows 5 pixels per pen-width step. Example: a pen width of 4 gives (4-1)*5+8 =
        // 23. The outer barb points then lie 23 pixels back from end and 11.5 pixels to either
        // side of the axis.
        int headSize = ((int)pen.Width - 1) * 5 + 8;
        int dx = Math.Abs(start.X - end.X);
        int dy = Math.Abs(start.Y - end.Y);
        double length = Math.Sqrt(dx * dx + dy * dy);
        if (length > 5d)
        {
            double angle = Math.Atan2(end.Y - start.Y, end.X - start.X);
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            PointF outerLeft = new PointF(end.X + (float)(-headSize * cos - headSize / 2d * sin), end.Y + (float)(-headSize * sin + headSize / 2d * cos));
            PointF outerRight = new PointF(end.X + (float)(-headSize * cos + headSize / 2d * sin), end.Y - (float)(headSize / 2d * cos + headSize * sin));
            // The inner points use a head size 10% smaller in integer math (23 becomes 21). They
            // are also pulled toward the axis by head/4.5 along the perpendicular: 10.5 - 4.67
            // leaves about 5.8 pixels from the axis, which forms the notch behind each barb.
            headSize -= headSize / 10;
            float shiftX = (float)(headSize * sin / 4.5);
            float shiftY = (float)(headSize * cos / 4.5);
            PointF innerLeft = new PointF(end.X + (float)(-headSize * cos - headSize / 2d * sin) + shiftX, end.Y + (float)(-headSize * sin + headSize / 2d * cos) - shiftY);
            PointF innerRight = new PointF(end.X + (float)(-headSize * cos + headSize / 2d * sin - shiftX), end.Y - (float)(headSize / 2d * cos + headSize * sin) + shiftY);
            // The polygon runs from start out to the notches, then the barbs, then the tip at end.
            // This gives a narrow wedge from start that widens into the head.
            path.AddPolygon(new PointF[] { start, innerLeft, outerLeft, end, outerRight, innerRight });
        }
    }

    /// <summary>
    /// 画实心箭头
    /// </summary>
    private void FillArrow(Graphics g, System.Drawing.Pen pen, Point start, Point end)
    {
        // Uses the same head geometry as AddArrowPolygon; see the worked numbers there. Segments
        // of 5 pixels or less draw nothing.
        int headSize = ((int)pen.Width - 1) * 5 + 8;
        int dx = Math.Abs(start.X - end.X);
        int dy = Math.Abs(start.Y - end.Y);
        double length = Math.Sqrt(dx * dx + dy * dy);
        if (length > 5d)
        {
            double angle = Math.Atan2(end.Y - start.Y, end.X - start.X);
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            PointF outerLeft = new PointF(end.X + (float)(-headSize * cos - headSize / 2d * sin), end.Y + (float)(-headSize * sin + headSize / 2d * cos));
            PointF outerRight = new PointF(end.X + (float)(-headSize * cos + headSize / 2d * sin), end.Y - (float)(headSize / 2d * cos + headSize * sin));
            headSize -= headSize / 10;
            float shiftX = (float)(headSize * sin / 4.5);
            float shiftY = (float)(headSize * cos / 4.5);
            PointF innerLeft = new PointF(end.X + (float)(-headSize * cos - headSize / 2d * sin) + shiftX, end.Y + (float)(-headSize * sin + headSize / 2d * cos) - shiftY);
            PointF innerRight = new PointF(end.X + (float)(-headSize * cos + headSize / 2d * sin - shiftX), end.Y - (float)(headSize / 2d * cos + headSize * sin) + shiftY);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(pen.Color);
            PointF[] outline = new PointF[] { start, innerLeft, outerLeft, end, outerRight, innerRight };
            g.FillPolygon(brush, outline, System.Drawing.Drawing2D.FillMode.Alternate);
            // After the fill, a 1-pixel line in the same color is drawn along the axis from start
            // to end.
            System.Drawing.Pen thinPen = new System.Drawing.Pen(pen.Color, 1f);
            g.DrawLine(thinPen, start, end);
            thinPen.Dispose();
        }
    }

    /// <summary>
    /// 线段的坐标点的数量,起点+终点
    /// </summary>
    /// <returns></returns>
    public override int GetHandleCount()
    {
        return 2;
    }

    /// <summary>
    /// 图形类型：箭头
    /// </summary>
    /// <returns></returns>
    public override ShapeKind Describe()
    {
        return ShapeKind.Arrow;
    }

    /// <summary>
    /// 获取指定索引的点位置
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public override Point GetHandlePoint(int index)
    {
        // Index 1 returns m_Point1, and any other index returns m_Point2.
        if (index == 1)
        {
            return m_Point1;
        }
        else
        {
            return m_Point2;
        }
    }

    /// <summary>
    /// 判断点p与线段所有点的距离-1：未命中，0:命中线段  1,2...命中点
    /// </summary>
    /// <returns></returns>
    public override int GetHandleIndexAt(Point p)
    {
        // Handle squares are only checked while the handles are visible. They are checked before
        // the line body, so a click on an endpoint square returns that handle rather than 0.
        if (AreHandlesVisible())
        {
            for (int i = 1; i <= GetHandleCount(); i++)
            {
                if (GetHandleSquare(i).Contains(p))
                {
                    return i;
                }
            }
        }
        if (HitTest(p))
        {
            return 0;
        }
        return -1;
    }
    /// <summary>
    /// 判断点p是否在线段上
    /// </summary>
    /// <returns></returns>
    public override bool HitTest(Point p)
    {
        System.Drawing.Drawing2D.GraphicsPath GP;
        System.Drawing.Pen PP;
        // A zero-length segment can never be hit.
        if (m_Point1 == m_Point2)
        {
            return false;
        }

        //确保有数据
        EnsureOutline();
        GP = new System.Drawing.Drawing2D.GraphicsPath();
        // Widening with a 20-pixel pen means a point within about 10 pixels of the segment counts
        // as a hit. This band is wider than the cached 7-pixel selection region.
        PP = new System.Drawing.Pen(System.Drawing.Color.Black, 20);
        GP.AddLine( m_Point1.X , m_Point1.Y , m_Point2.X,m_Point2.Y) ;            
        GP.Widen(PP);
        return GP.IsVisible(p);
    }

    public override bool OverlapsRect(Rectangle rect)
    {
        // Returns false when EnsureOutline cannot build the region; a zero-length segment never gets
        // one.
        EnsureOutline();
        if (HitRegion() == null)
        {
            return false;
        }
        // Region.IsVisible(Rectangle) is true when any part of rect meets the widened 7-pixel
        // outline, so partial overlap selects the connector.
        return HitRegion().IsVisible(rect);
    }

    public override System.Windows.Forms.Cursor GetHandleCursor(int i)
    {
        // Both handles, and any other index, get the same cursor.
        switch (i)
        {
            case 1:
                 return CursorSet.CursorOne;
            case 2:
            default:
                return CursorSet.CursorOne;
        }
    }
    /// <summary>
    /// 移动对象的关键点
    /// </summary>
    /// <param name="p"></param>
    /// <param name="index"></param>
    public override void ResizeHandle(Point p, int index)
    {
        // Index 1 moves m_Point1, and every other index moves m_Point2. The cache is then dropped
        // so the next EnsureOutline rebuilds the outline at the new position.
        if (index == 1)
        {
            m_Point1 = p;
        }
        else
        {
            m_Point2 = p;
        }
        InvalidateCachedShapes();
    }

    private Point Transform_GetLine(Point P1, Point P2)
    {
        Point P ;
        // Picks the corner point of the axis-aligned path from P1 to P2, chosen by the larger
        // span. Example: P1=(0,0), P2=(10,3): the X span 10 is at least the Y span 3, so the
        // result is (0,3).
        if (Math.Abs(P1.X - P2.X) >= Math.Abs(P1.Y - P2.Y))
        {
            P = new Point(P1.X , P2.Y);
        }
        else
        {
            P = new Point(P2.X , P1.Y);
        }
        return P;
    }

    public override void MoveHandle(Point p, int index, bool AltKey)
    {
        float Angle = 45;
        float SN = 0;
        switch (index)
        {
            case 1:
                // With Alt held, the moved endpoint is passed to ReportBase.SnapToAngle, together
                // with the other endpoint as the pivot, 45 and 0. The fixed endpoint is unchanged.
                if (AltKey)
                {
                    m_Point1 = ReportBase.SnapToAngle(m_Point2, p, Angle, SN);
                }
                else
                {
                    m_Point1 = p;
                }
                break;
            case 2:
                if (AltKey)
                {
                    m_Point2 = ReportBase.SnapToAngle(m_Point1, p, Angle, SN);
                }
                else
                {
                    m_Point2 = p;
                }
                break;
        }
        // Indices other than 1 and 2 move nothing but still clear the cache.
        InvalidateCachedShapes();
    }

    /// <summary>
    /// Shifts both endpoints by the same offset, so length and direction are kept, and then drops
    /// the cached outline.
    /// </summary>
    public override void MoveBy(int x, int y)
    {
        m_Point1.X += x;
        m_Point1.Y += y;
        m_Point2.X += x;
        m_Point2.Y += y;
        InvalidateCachedShapes();
    }
#endregion
#region 缓存数据


    /// <summary>
    /// 清除图形对象内部存储已经被计算的数据
    /// </summary>
    protected void InvalidateCachedShapes()
    {
        // Each object is disposed and set to null, so EnsureOutline sees an empty cache and
        // rebuilds it. A second call finds only nulls and does nothing.
        if (m_GPath != null)
        {
            m_GPath.Dispose();
            m_GPath = null;
        }
        if (m_Pen != null)
        {
            m_Pen.Dispose();
            m_Pen = null;
        }
        if (m_SelectRegion != null)
        {
            m_SelectRegion.Dispose();
            m_SelectRegion = null;
        }
    }
    /// <summary>
    /// 对象图形数据
    /// </summary>
    protected void EnsureOutline()
    {
        // A path that is already built is reused until InvalidateCachedShapes clears it.
        if (m_GPath != null)
        {
            return;
        }
        // A zero-length segment leaves the path, pen and region all null. HitRegion then returns
        // null, and OverlapsRect returns false.
        if (m_Point1 == m_Point2)
        {
            return;
        }
        m_GPath = new System.Drawing.Drawing2D.GraphicsPath();
        m_Pen = new System.Drawing.Pen(System.Drawing.Color.Black, 7);
        m_GPath.AddLine(m_Point1.X, m_Point1.Y, m_Point2.X, m_Point2.Y);
        m_GPath.Widen(m_Pen);
        m_SelectRegion = new System.Drawing.Region(m_GPath);
    }

    protected System.Drawing.Drawing2D.GraphicsPath OutlinePath()
    {
        return m_GPath;
    }

    /// <summary>
    /// The setters only replace the reference. The object held before is not disposed here.
    /// </summary>
    protected void SetOutlinePath(System.Drawing.Drawing2D.GraphicsPath path)
    {
        m_GPath = path;
    }

    protected System.Drawing.Pen OutlinePen()
    {
        return m_Pen;
    }

    protected void SetOutlinePen(System.Drawing.Pen pen)
    {
        m_Pen = pen;
    }

    protected System.Drawing.Region HitRegion()
    {
        return m_SelectRegion;
    }

    protected void SetHitRegion(System.Drawing.Region region)
    {
        m_SelectRegion = region;
    }


#endregion
}
