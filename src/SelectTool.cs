/*
 * Draws a freehand outline on an AnnotationForm while the canvas cursor is CursorSet.CursorTwo;
 * with any other cursor, a left click hands the press to the Pointer tool. Mouse down starts a
 * FreeCurveShape, mouse move adds points, and mouse up either drops a curve of two or fewer points
 * or records it as a command. The curve and the last recorded point persist between these calls.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 画多边形
/// </summary>
internal sealed class SelectTool : ShapeTool
{
    // 上一个记录点的坐标
    private int lastX;
    private int lastY;

    private FreeCurveShape curve;

    public SelectTool()
    {
    }

    /// <summary>
    /// 点击鼠标绘制新的轮廓
    /// </summary>
    public override void OnMouseDown(AnnotationForm imageCanvas, MouseEventArgs e)
    {
        if (imageCanvas.Cursor != CursorSet.CursorTwo)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Saves the active kind in OverlayState before switching to the pointer tool and
                // forwarding this same press to it.
                OverlayState.SetTheme(imageCanvas.GetActiveKind());
                imageCanvas.SetShapeKind(ShapeKind.Pointer);
                imageCanvas.tools[(int)ShapeKind.Pointer].OnMouseDown(imageCanvas, e);
            }
        }
        else
        {
            curve = new FreeCurveShape(e.X, e.Y, e.X + 1, e.Y + 1);
            StartShape(imageCanvas, curve);
            lastX = e.X;
            lastY = e.Y;
        }
    }

    /// <summary>
    /// 鼠标拖动时追加轮廓点
    /// </summary>
    public override void OnMouseMove(AnnotationForm imageCanvas, MouseEventArgs e)
    {
        UpdateCursor(imageCanvas, e);

        if (e.Button == MouseButtons.Left)
        {
            if (curve == null)
                return;

            curve.SetPaddingEnabled(true);
            using (new RegionScope(imageCanvas, curve.GetPaddedBounds))
            {
                var p = new Point(e.X, e.Y);
                // Squared distance from the last recorded point. A move of (1,1) gives 2 and only
                // drags the last handle, while (2,1) gives 5 and adds a new point, so small
                // jitters don't pile up points.
                var dis = (e.X - lastX) * (e.X - lastX) + (e.Y - lastY) * (e.Y - lastY);
                if (dis < 5)
                {
                    curve.ResizeHandle(p, curve.GetHandleCount());
                }
                else
                {
                    curve.AddPoint(p);
                    lastX = e.X;
                    lastY = e.Y;
                }
            }
        }
    }

    /// <summary>
    /// 鼠标双击结束绘制
    /// </summary>
    public override void OnMouseUp(AnnotationForm imageCanvas, MouseEventArgs e)
    {
        if (curve == null)
            return;

        if (curve.Points.Count <= 2)
        {
            // Short curves are discarded by removing the first shape in the canvas list, not by
            // reference to curve.
            imageCanvas.GetShapes().RemoveAt(0);
        }
        else
        {
            curve.GetHandleCount();
            // 增加动作
            imageCanvas.AddCommand(new SourceVisitor(curve));
        }

        // 刷新
        imageCanvas.Refresh();
    }
}
