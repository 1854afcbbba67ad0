/*
 * Handles the mouse for one annotation tool. Unless the cursor is CursorTwo, a left press switches
 * the form to the rectangle kind and hands the press to tools[3]. With CursorTwo, a press starts a
 * 1×1 EllipseShape that dragging resizes through handle 5 and release discards or records as a
 * command.
 */
using System.Windows.Forms;

internal sealed class SelectionTool : RectangleTool
{
    private ReportBase _newRect;

    public SelectionTool()
    {

    }

    public override void OnMouseDown(AnnotationForm forms, MouseEventArgs e)
    {
        if (forms.Cursor != CursorSet.CursorTwo)
        {
            if (e.Button == MouseButtons.Left)
            {
                OverlayState.SetTheme(forms.GetActiveKind());
                forms.SetShapeKind(ShapeKind.Rectangle);
                forms.tools[3].OnMouseDown(forms, e);
            }
        }
        else
        {
            _newRect = new EllipseShape(e.X, e.Y, 1, 1);//点击确定的第一个点
            StartShape(forms, _newRect);
        }
    }

    public override void OnMouseMove(AnnotationForm forms, MouseEventArgs e)
    {
        UpdateCursor(forms, e);
        if (e.Button == MouseButtons.Left)
        {
            // A left drag with no shape started here returns the form to the pointer kind.
            if (_newRect == null)
            {
                forms.SetShapeKind(ShapeKind.Pointer);
                return;
            }
            _newRect.SetPaddingEnabled(true);
            using (new RegionScope(forms, _newRect.GetPaddedBounds))
            {
                _newRect.MoveHandle(e.Location, 5, forms.IsActionActive(ActionKind.Shift));
            }
        }
    }

    public override void OnMouseUp(AnnotationForm forms, MouseEventArgs e)
    {
        if (_newRect == null)
        {
            return;
        }
        // The bounds are saved before the size check, so OverlayState keeps them even when the
        // shape is discarded.
        OverlayState.SetSavedBounds(_newRect.GetBounds());
        if (!DrawingExtensions.IsSizable(_newRect.GetBounds()))
        {
            // A shape that IsSizable rejects is removed as the form's first shape, and no command
            // is added.
            forms.GetShapes().RemoveAt(0);
            return;
        }
        using (new RegionScope(forms, _newRect.GetPaddedBounds))
        {
            _newRect.GetHandleCount();
            forms.AddCommand(new SourceVisitor(_newRect));
        }
    }
}
