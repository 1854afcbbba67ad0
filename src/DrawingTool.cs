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
                OverlayState.SetClientArea(control.khs());
                control.bgt(ShapeKind.Rectangle);
                control.bcl[3].OnMouseDown(control, e);
            }
        }
        else
        {
            this.highlight = new HighlightRectangle(e.X, e.Y, 1, 1);
            this.highlight.cyb(control.GetEditedBitmap());
            this.BeginDrawing(control, this.highlight);
        }
    }

    protected void BeginDrawing(AnnotationForm control, ReportBase element)
    {
        control.kht().gap();
        control.kht().gam(element);
        control.Capture = true;
        element.cya(true);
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
                control.bgt(ShapeKind.Select);
            }
            else
            {
                this.highlight.cyb(true);
                using (new RegionScope(control, new Func<Rectangle>(this.highlight.GetPaddedBounds)))
                {
                    this.highlight.MoveHandle(e.Location, 5, control.bgt(ActionKind.Shift));
                }
            }
        }
    }

    public override void OnDoubleClick(AnnotationForm control, MouseEventArgs e)
    {
        bool flag = this.highlight == null;
        if (!flag)
        {
            OverlayState.SetSavedBounds(this.highlight.GetBounds());
            this.highlight.__n2846d3076fdde50e95ab2e64(true);
            bool flag2 = !GeometryHelper2.IsSizable(this.highlight.GetBounds());
            if (flag2)
            {
                control.kht().kzz(0);
            }
            else
            {
                using (new RegionScope(control, new Func<Rectangle>(this.highlight.GetPaddedBounds)))
                {
                    this.highlight.GetHandleCount();
                    control.bgt(new SourceVisitor(this.highlight));
                }
            }
        }
    }
}
