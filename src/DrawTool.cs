/*
 * Draws a new ImageShape on an AnnotationForm by press, drag and release, with one field holding
 * the shape under construction across the three mouse handlers. A press while the cursor is
 * CursorSet.CursorTwo creates a 1x1 shape carrying the view's edited bitmap; any other cursor
 * hands a left press to the select tool instead. Dragging resizes the shape, and release either
 * drops it when too small or records it as a command.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 自由画矩形工具
/// </summary>
sealed class DrawTool : ShapeTool
{
    /// <summary>
    /// Shape being drawn. Only a CursorTwo press sets it and the shown code never clears it. While
    /// it is still null, drags switch the view to Default and releases do nothing.
    /// </summary>
    private ImageShape currentShape;

    /// <summary>
    /// 构建文字组框工具对象
    /// </summary>
    public DrawTool()
    {

    }

    /// <summary>
    /// 鼠标左键按下
    /// </summary>
    /// <param name="view"></param>
    /// <param name="e"></param>
    public override void OnMouseDown(AnnotationForm view, MouseEventArgs e)
    {
        // 如果鼠标悬浮在图标上，给图标的点击事件
        if (view.Cursor != CursorSet.CursorTwo)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A press that is not drawing: for the left button, apply the active kind's theme,
                // switch to Select and forward the same event to tools[3]. Other buttons just
                // return.
                OverlayState.SetTheme(view.GetActiveKind());

                view.SetShapeKind(ShapeKind.Select);
                view.tools[3].OnMouseDown(view, e);
            }
            return;
        }

        // 创建自由框
        currentShape = new ImageShape(e.X, e.Y, 1, 1);
        // 设置图像
        currentShape.setImg(view.GetEditedBitmap());
        // 加入框列表
        BeginDrag(view, currentShape);
    }

    /// <summary>
    /// 画框
    /// </summary>
    /// <param name="view"></param>
    /// <param name="anchor"></param>
    protected void BeginDrag(AnnotationForm view, ReportBase anchor)
    {
        // 初始化撤销队列
        // 撤销队列只为单个文档文字组框撤销服务
        // 对图像及表格的撤销应该是在其他地方加入
        view.GetShapes().DeselectAll();
        // The new shape sits at index 0, which OnMouseUp relies on when it removes an undersized
        // shape with RemoveAt(0).
        view.GetShapes().PushFront(anchor);

        // 开启鼠标捕获
        view.Capture = true;

        // 表示画布是自由框
        anchor.SetSelected(true);

        // 重绘
        view.Refresh();
    }

    /// <summary>
    /// 鼠标移动
    /// </summary>
    /// <param name="e"></param>
    public override void OnMouseMove(AnnotationForm view, MouseEventArgs e)
    {
        // 调整光标样式
        UpdateCursor(view, e);

        if (e.Button == MouseButtons.Left)
        {
            if (currentShape == null)
            {
                view.SetShapeKind(ShapeKind.Default);
                return;
            }
            // 设置布局需要分析
            currentShape.SetPaddingEnabled(true);

            using (new RegionScope(view, new Func<Rectangle>(currentShape.GetPaddedBounds)))
            {
                // 调整大小
                currentShape.MoveHandle(e.Location, 5, view.IsActionActive(ActionKind.Proportional));
            }
        }
    }

    /// <summary>
    /// 鼠标左键弹起
    /// </summary>
    /// <param name="view"></param>
    /// <param name="e"></param>
    public override void OnMouseUp(AnnotationForm view, MouseEventArgs e)
    {
        if (currentShape == null) return;

        // Runs before the size check, so a discarded shape's bounds are still recorded.
        OverlayState.SetSavedBounds(currentShape.GetBounds());
        // 设置布局需要分析
        currentShape.SetCommitted(true);

        // 删除无效的框
        if (!currentShape.GetBounds().IsSizable())
        {
            // Reached when IsSizable fails: a 3x20 drag is kept, but a 6x6 or 0x50 drag is removed
            // here.
            view.GetShapes().RemoveAt(0);
            return;
        }

        using (new RegionScope(view, new Func<Rectangle>(currentShape.GetPaddedBounds)))
        {
            _ = currentShape.GetHandleCount();
            // 创建自由框动作
            view.AddCommand(new SourceVisitor(currentShape));
        }
    }
}
