/*
 * Lets the user drag out a rectangular selection region on an annotation form. Mouse down creates
 * a 1x1 region at the cursor, puts it first in the shape list and captures the mouse. Mouse move
 * resizes it toward the cursor once the drag passes 10 pixels. Mouse up stores its bounds in
 * OverlayState, or turns a short click into a region from the overlay bounds, then adds a command
 * and confirms the selection. The region and start point are shared by the three handlers, so
 * mouse down must run first.
 */
using VelnoVel;
internal sealed class SelectionRegionTool : ShapeTool
{
    private SelectionRegion region;
    private System.Drawing.Point startPoint;

    public SelectionRegionTool()
    {
    }

    public override void OnMouseDown(AnnotationForm l, System.Windows.Forms.MouseEventArgs m)
    {
        this.startPoint = m.Location;
        this.region = new SelectionRegion(m.X, m.Y, 1, 1);
        l.SetActiveElement((ReportBase)this.region);
        this.InsertShape(l, this.region);
        this.region.SetBounds(new System.Drawing.Rectangle(m.X, m.Y, 1, 1));
        l.IsSaved = false;
        bool p = l.IsCrosshairVisible();
        if (p)
        {
            l.Cursor = CursorSet.CursorTwo;
            l.SetShowCrosshair(false);
        }
    }

    protected void InsertShape(AnnotationForm l, ReportBase m)
    {
        l.GetShapes().DeselectAll();
        // Index 0 matters, because OnMouseUp's RemoveAt(0) expects the region to still be there.
        l.GetShapes().Shapes.Insert(0, m);
        l.Capture = true;
        m.SetSelected(true);
        l.Refresh();
    }

    public override void OnMouseMove(AnnotationForm l, System.Windows.Forms.MouseEventArgs m)
    {
        int p = global::System.Math.Abs(m.X - this.startPoint.X);
        int r = global::System.Math.Abs(m.Y - this.startPoint.Y);
        bool x = m.Button == global::System.Windows.Forms.MouseButtons.Left;
        if (x)
        {
            bool y = this.region == null;
            if (!y)
            {
                this.region.SetPaddingEnabled(true);
                bool @as = l.IsCapturing() && !l.IsTextEditing() && !l.IsPinned();
                if (@as)
                {
                    l.ShowPopupAtCursor();
                }
                // From a start of (100,100), a move to (108,112) gives r = 12 and resizes, while
                // (105,105) does not.
                bool by = p > 10 || r > 10;
                if (by)
                {
                    // The nested finally blocks dispose both scopes even if ResizeHandle throws,
                    // the inner one first.
                    RegionScope @do = new RegionScope(l, new global::System.Func<global::System.Drawing.Rectangle>(this.region.GetHandleBounds));
                    try
                    {
                        RegionScope ex = new RegionScope(l, new global::System.Func<global::System.Drawing.Rectangle>(this.region.GetPaddedBounds));
                        try
                        {
                            this.region.ResizeHandle(m.Location, 5);
                        }
                        finally
                        {
                            ((global::System.IDisposable)ex).Dispose();
                        }
                    }
                    finally
                    {
                        ((global::System.IDisposable)@do).Dispose();
                    }
                }
            }
        }
    }

    public override void OnMouseUp(AnnotationForm l, System.Windows.Forms.MouseEventArgs m)
    {
        l.SetDragging(false);
        bool p = this.region == null;
        if (!p)
        {
            OverlayState.SetSavedBounds(this.region.GetBounds());
            // A move of exactly 10 on the larger axis is neither resized above nor treated as a
            // click here.
            bool r = global::System.Math.Abs(m.X - this.startPoint.X) < 10 && global::System.Math.Abs(m.Y - this.startPoint.Y) < 10;
            if (r)
            {
                // A click swaps the 1x1 region at index 0 for one built from the overlay bounds
                // expanded by -1.
                this.region = new SelectionRegion(DrawingExtensions.Expand(l.GetOverlayBounds(), -1));
                OverlayState.SetSavedBounds(DrawingExtensions.Expand(l.GetOverlayBounds(), -1));
                l.GetShapes().RemoveAt(0);
                l.GetShapes().PushFront((ReportBase)this.region);
                OverlayState.Bounds = OverlayState.GetSavedBounds();
            }
            this.region.GetHandleCount();
            l.AddCommand((ICommand)new SourceVisitor(this.region));
            OverlayState.SetTheme(ShapeKind.Rectangle);
            l.ConfirmSelection();
        }
    }
}
