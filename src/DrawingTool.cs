using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class DrawingTool : ShapeTool
{
    private HighlightRectangle highlight;

    public override void OnMouseDown(AnnotationForm control, MouseEventArgs e)
    {
        bool flag = control.Cursor != CursorSet.CursorTwo;
        if (flag)
        {
            bool flag2 = e.Button == MouseButtons.Left;
            if (flag2)
            {
                OverlayState.SetTheme(control.GetActiveKind());
                control.SetShapeKind(ShapeKind.Select);
                control.tools[3].OnMouseDown(control, e);
            }
        }
        else
        {
            this.highlight = new HighlightRectangle(e.X, e.Y, 1, 1);
            this.highlight.setImg(control.GetEditedBitmap());
            this.BeginDrawing(control, this.highlight);
        }
    }

    protected void BeginDrawing(AnnotationForm control, ReportBase element)
    {
        control.GetShapes().DeselectAll();
        control.GetShapes().PushFront(element);
        control.Capture = true;
        element.SetSelected(true);
        control.Refresh();
    }

    public override void OnMouseMove(AnnotationForm control, MouseEventArgs e)
    {
        this.UpdateCursor(control, e);
        bool flag = e.Button == MouseButtons.Left;
        if (flag)
        {
            bool flag2 = this.highlight == null;
            if (flag2)
            {
                control.SetShapeKind(ShapeKind.Select);
            }
            else
            {
                this.highlight.SetPaddingEnabled(true);
                using (new RegionScope(control, new Func<Rectangle>(this.highlight.GetPaddedBounds)))
                {
                    this.highlight.MoveHandle(e.Location, 5, control.IsActionActive(ActionKind.Shift));
                }
            }
        }
    }

    public override void OnMouseUp(AnnotationForm control, MouseEventArgs e)
    {
        bool flag = this.highlight == null;
        if (!flag)
        {
            OverlayState.SetSavedBounds(this.highlight.GetBounds());
            this.highlight.SetCommitted(true);
            bool flag2 = !DrawingExtensions.IsSizable(this.highlight.GetBounds());
            if (flag2)
            {
                control.GetShapes().RemoveAt(0);
            }
            else
            {
                using (new RegionScope(control, new Func<Rectangle>(this.highlight.GetPaddedBounds)))
                {
                    this.highlight.GetHandleCount();
                    control.AddCommand(new SourceVisitor(this.highlight));
                }
            }
        }
    }
}
