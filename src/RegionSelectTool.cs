/*
 * A mouse tool for dragging out a rectangular region on an AnnotationForm. A press while CursorTwo
 * is showing starts a new FilledRectangle over the edited bitmap and puts it at the front of the
 * shape list. With any other cursor, a left press switches to the select kind and is forwarded to
 * tools[3]. Dragging moves handle 5 inside a RegionScope. Release saves the bounds to
 * OverlayState, then either removes a rectangle that is not sizable or adds a SourceVisitor
 * command.
 */
using System.Windows.Forms;

/// <summary>
/// 鼠标拖动截图。
/// </summary>
internal sealed class RegionSelectTool : ShapeTool
{
    /// <summary>
    /// The shape being dragged; it stays null until a press while CursorTwo is showing, and move
    /// and release check for that.
    /// </summary>
    private FilledRectangle rectangle;

    public RegionSelectTool() : base()
    {
    }

    /// <summary>
    /// 鼠标按下时操作。
    /// </summary>
    /// <param name="form"></param>
    /// <param name="e"></param>
    public override void OnMouseDown(AnnotationForm form, MouseEventArgs e)
    {
        if (form.Cursor == CursorSet.CursorTwo)
        {
            // Starts as 1x1 at the press point and grows as the mouse moves.
            rectangle = new FilledRectangle(e.X, e.Y, 1, 1);
            rectangle.setImg(form.GetEditedBitmap());
            BeginSelection(form, rectangle);
        }
        else if (e.Button == MouseButtons.Left)
        {
            // 设置3号组件为当前组件
            OverlayState.SetTheme(form.GetActiveKind());
            form.SetShapeKind(ShapeKind.Select);
            form.tools[3].OnMouseDown(form, e);
        }
    }

    protected void BeginSelection(AnnotationForm form, ReportBase currentShape)
    {
        form.GetShapes().DeselectAll();
        // PushFront puts the shape at index 0, which OnMouseUp relies on when it removes a
        // rejected rectangle with RemoveAt(0).
        form.GetShapes().PushFront(currentShape);
        // Capture keeps mouse move and up events coming to the form even after the pointer leaves
        // it.
        form.Capture = true;
        currentShape.SetSelected(true);
        form.Refresh();
    }

    /// <summary>
    /// 鼠标移动时操作。
    /// </summary>
    /// <param name="form"></param>
    /// <param name="e"></param>
    public override void OnMouseMove(AnnotationForm form, MouseEventArgs e)
    {
        UpdateCursor(form, e);
        if (e.Button == MouseButtons.Left)
        {
            if (rectangle == null)
            {
                form.SetShapeKind(ShapeKind.Pointer);
                return;
            }
            // 截图矩形高亮
            rectangle.SetPaddingEnabled(true);
            // The bounds are passed as a delegate, so RegionScope reads the rectangle's padded
            // bounds whenever it calls it.
            using (new RegionScope(form, delegate()
            {
                return rectangle.GetPaddedBounds();
            }))
            {
                // Moves handle 5 to the cursor and passes whether the KeepRatio action is active.
                rectangle.MoveHandle(e.Location, 5, form.IsActionActive(ActionKind.KeepRatio));
            }
        }
    }

    /// <summary>
    /// 鼠标双击时操作。
    /// </summary>
    /// <param name="form"></param>
    /// <param name="e"></param>
    public override void OnMouseUp(AnnotationForm form, MouseEventArgs e)
    {
        if (rectangle == null)
        {
            return;
        }
        // The bounds are saved before the size check, so they are recorded even for a rectangle
        // that is then removed.
        OverlayState.SetSavedBounds(rectangle.GetBounds());
        rectangle.SetCommitted(true);
        if (!DrawingExtensions.IsSizable(rectangle.GetBounds()))
        {
            // Removes the rectangle that BeginSelection put at the front of the list.
            form.GetShapes().RemoveAt(0);
            return;
        }
        using (new RegionScope(form, delegate()
        {
            return rectangle.GetPaddedBounds();
        }))
        {
            rectangle.GetHandleCount();
            form.AddCommand(new SourceVisitor(rectangle));
        }
    }
}
