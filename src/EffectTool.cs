using System.Windows.Forms;

/// <summary>
/// 矩形绘制
/// </summary>
internal sealed class EffectTool : ShapeTool
{
    /// <summary>
    /// Set only by a press with CursorTwo. While null, move and up events leave the shape list
    /// alone and a left drag switches to Move.
    /// </summary>
    private EffectRectangle currentShape;

    /// <summary>
    /// 鼠标按下
    /// </summary>
    /// <param name="sender">AnnotationForm</param>
    /// <param name="e">MouseEventArgs</param>
    public override void OnMouseDown(AnnotationForm sender, MouseEventArgs e)
    {
        // With any cursor other than CursorTwo no rectangle is started. A left press switches to
        // Select and passes the same event to tools[3]; other buttons do nothing.
        if (sender.Cursor != CursorSet.CursorTwo)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The active kind is read before SetShapeKind replaces it with Select.
                OverlayState.SetTheme(sender.GetActiveKind());
                sender.SetShapeKind(ShapeKind.Select);
                sender.tools[0x3].OnMouseDown(sender, e);
            }

            return;
        }

        // The shape starts at 1x1 on the press point and grows while dragging.
        currentShape = new EffectRectangle(e.X, e.Y, 1, 1);
        // The shape gets the edited bitmap as it is at press time.
        currentShape.setImg(sender.GetEditedBitmap());
        StartDrawing(sender, currentShape);
    }

    /// <summary>
    /// 开始绘画
    /// </summary>
    /// <param name="sender">AnnotationForm</param>
    /// <param name="newRect">图形</param>
    protected void StartDrawing(AnnotationForm sender, ReportBase newRect)
    {
        sender.GetShapes().DeselectAll();
        // OnMouseUp removes index 0 to drop a shape that is too small, so the new shape must stay
        // first until release.
        sender.GetShapes().PushFront(newRect);
        // Capturing the mouse keeps move events arriving when the pointer leaves the form
        // mid-drag.
        sender.Capture = true;
        newRect.SetSelected(true);
        sender.Refresh();
    }

    /// <summary>
    /// 移动鼠标
    /// </summary>
    /// <param name="sender">AnnotationForm</param>
    /// <param name="e">MouseEventArgs</param>
    public override void OnMouseMove(AnnotationForm sender, MouseEventArgs e)
    {
        // This runs before the button check, so the cursor also updates while hovering.
        UpdateCursor(sender, e);

        if (e.Button != MouseButtons.Left)
        {
            return;
        }


        // With no shape started, a left drag switches to Move.
        if (currentShape == null)
        {
            sender.SetShapeKind(ShapeKind.Move);
            return;
        }

        currentShape.SetPaddingEnabled(true);

        // The scope gets the bounds method, not a value, so it can read the bounds again later.
        using (var sb = new RegionScope(sender, currentShape.GetPaddedBounds))
        {
            // Handle 5 is dragged to the pointer, with the KeepRatio result passed through.
            currentShape.MoveHandle(e.Location, 0x5, sender.IsActionActive(ActionKind.KeepRatio));
        }
    }

    /// <summary>
    /// 鼠标离开
    /// </summary>
    /// <param name="sender">AnnotationForm</param>
    /// <param name="e">MouseEventArgs</param>
    public override void OnMouseUp(AnnotationForm sender, MouseEventArgs e)
    {
        if (currentShape == null)
        {
            return;
        }

        // Bounds are saved before the size check, so they are kept even when the shape is not
        // sizable.
        OverlayState.SetSavedBounds(currentShape.GetBounds());
        currentShape.SetCommitted(true);
        var isSizable = DrawingExtensions.IsSizable(currentShape.GetBounds());
        if (!isSizable)
        {
            // This drops the shape pushed in StartDrawing, and no command is recorded for it.
            sender.GetShapes().RemoveAt(0);
        }
        else
        {
            var scope = new RegionScope(sender, currentShape.GetPaddedBounds);

            // try/finally disposes the scope even if AddCommand throws.
            try
            {
                currentShape.GetHandleCount();
                // Only a sizable shape becomes an undoable command.
                sender.AddCommand(new SourceVisitor(currentShape));
            }
            finally
            {
                scope.Dispose();
            }
        }
    }
}
