/*
 * Lets the user drag shapes on an AnnotationForm. A press picks either a shape handle to resize or
 * a shape body to move. Left-button moves apply the change step by step, and release restores
 * handles, passes options back to the form and records the change. The three handlers share state
 * through fields: mode and target hold what the press picked, lastPoint gives the step for each
 * move, and changed plus synchronizer decide whether release adds a command. The ListSynchronizer
 * is built on press, before any shape changes, so it must exist before moves begin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class MoveResizeTool : Tool
{
    /// <summary>
    /// Shape whose handle was pressed; it is set when a handle is hit and cleared on mouse up.
    /// </summary>
    private ReportBase target;
    /// <summary>
    /// Handle number from the hit test, above zero whenever it is set; each move passes it to
    /// ResizeHandle.
    /// </summary>
    private int handleIndex;
    private ListSynchronizer synchronizer;
    /// <summary>
    /// Set by any move that resizes or shifts shapes. If it stays false, release adds no command,
    /// so a plain click records nothing.
    /// </summary>
    private bool changed;
    private int offsetX;
    private int offsetY;
    private DragMode mode = DragMode.None;
    private Point startPoint = new Point(0, 0);
    /// <summary>
    /// Pointer position from the previous event; move mode shifts shapes by the gap between this
    /// point and the new position.
    /// </summary>
    private Point lastPoint = new Point(0, 0);

    public MoveResizeTool()
    {

    }

    public void OnMouseDown2(AnnotationForm l, MouseEventArgs m)
    {
        // Clears state from the last gesture, so a press that hits nothing leaves mode at None
        // with nothing to record.
        synchronizer = null;
        changed = false;

        mode = DragMode.None;
        ReportBase p;
        int x;
        ReportBase y;
        Point by = new Point(m.X, m.Y);
        int ex;

        // The first visible shape that reports a handle number above zero under the pointer wins,
        // and the loop breaks there.
        foreach (ReportBase r in l.GetShapes().GetVisibleShapes())
        {
            int @do = r.GetHandleIndexAt(by);
            bool ey = @do > 0;
            if (ey)
            {
                mode = DragMode.Resize;
                target = r;
                handleIndex = @do;
                l.GetShapes().DeselectAll();
                // Mosaic shapes are resized without being marked selected.
                bool id = !(r.Describe() == ShapeKind.Mosaic);
                if (id)
                {
                    r.SetSelected(true);
                }

                // Handles for lines and arrows are hidden during the drag; OnMouseUp turns handles
                // back on for every visible shape.
                bool @if = r.Describe() == ShapeKind.Line || r.Describe() == ShapeKind.Arrow;
                if (@if)
                {
                    r.SetHandlesVisible(false);
                }

                bool @in = r.Describe() == ShapeKind.Text;
                if (@in)
                {
                    l.ShowPrimaryOptions();
                }

                bool ip = r.Describe() == ShapeKind.Marker;
                if (ip)
                {
                    l.ShowSecondaryOptions();
                }

                // Built before any shape changes, so it holds the list as it stood at the press.
                synchronizer = new ListSynchronizer(l.GetShapes());
                break;
            }
        }


        // The pending shape is checked after the loop, so a handle hit on it replaces any target
        // found above.
        y = l.FindFirstPending();
        {
            bool @is = y != null;
            if (@is)
            {
                ex = y.HitTestHandle(by);
                bool on = ex > 0;
                if (on)
                {
                    mode = DragMode.Resize;
                    target = y;
                    handleIndex = ex;

                    l.GetShapes().DeselectAll();
                    y.SetSelected(true);

                    l.ShowPrimaryOptions();
                    l.ShowSecondaryOptions();
                    synchronizer = new ListSynchronizer(l.GetShapes());
                }
            }

            {
                // Body hits are tried only when no handle was hit.
                bool @or = mode == DragMode.None;
                if (@or)
                {
                    int pt = l.GetShapes().CountShapes();
                    p = null;

                    for (x = 0; x < pt; x++)
                    {
                        // A result of exactly 0 picks the shape to move; shapes are tried in index
                        // order and the first match wins.
                        bool sx = l.GetShapes()[x].GetHandleIndexAt(by) == 0;
                        if (sx)
                        {
                            p = l.GetShapes()[x];
                            break;
                        }
                    }

                    bool @add = p != null;
                    if (@add)
                    {
                        mode = DragMode.Move;
                        // Without Ctrl, pressing an unselected shape drops the old selection. With
                        // Ctrl held, or on a shape that is already selected, the selection is
                        // kept, so several shapes can be dragged together.
                        bool all = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == 0 && !p.IsSelected();
                        if (all)
                        {
                            l.GetShapes().DeselectAll();
                        }

                        p.SetSelected(true);

                        bool alp = p.Describe() == ShapeKind.Line || p.Describe() == ShapeKind.Arrow || p.Describe() == ShapeKind.Pen;
                        if (alp)
                        {
                            p.SetHandlesVisible(false);
                        }
                        bool @and = p.Describe() == ShapeKind.Text;
                        if (@and)
                        {
                            l.ShowPrimaryOptions();
                        }
                        bool box = p.Describe() == ShapeKind.Marker;
                        if (box)
                        {
                            l.ShowSecondaryOptions();
                        }
                        // Stores the kind for OnMouseUp, which passes it to SetShapeKind unless it
                        // is Text.
                        OverlayState.SetTheme(p.Describe());
                        synchronizer = new ListSynchronizer(l.GetShapes());
                        l.Cursor = CursorSet.CursorFour;
                    }
                }

                // Both points start at the press, so the first move step is measured from here.
                startPoint.X = m.X;
                startPoint.Y = m.Y;

                lastPoint.X = m.X;
                lastPoint.Y = m.Y;

                // Capture keeps mouse events coming to the form, even with the pointer outside it,
                // until release.
                l.Capture = true;
                l.Refresh();
            }
        }
    }

    public override void OnMouseDown(AnnotationForm l, MouseEventArgs m)
    {
        OnMouseDown2(l, m);
    }

    /// <summary>
    /// With the left button held, drags the pressed handle of the resize target, or moves every
    /// selected shape by the pointer's step; either change is recorded on release.
    /// </summary>
    public override void OnMouseMove(AnnotationForm l, MouseEventArgs m)
    {
        Point point = new Point(m.X, m.Y);
        if (m.Button == MouseButtons.Left)
        {
            if (mode == DragMode.Resize && target != null)
            {
                using (new RegionScope(l, target.GetPaddedBounds))
                {
                    // Each move passes the absolute pointer position with the stored handle
                    // number, not a step.
                    target.ResizeHandle(point, handleIndex);
                }
                changed = true;
            }
            else if (mode == DragMode.Move && point != lastPoint)
            {
                // Each shape returned by GetVisibleShapes is shifted by the step; for example,
                // last (10,10) and now (13,8) gives MoveBy(3,-2).
                foreach (ReportBase shape in l.GetShapes().GetVisibleShapes())
                {
                    using (new RegionScope(l, shape.GetPaddedBounds))
                    {
                        shape.MoveBy(point.X - lastPoint.X, point.Y - lastPoint.Y);
                    }
                }
                changed = true;
            }
        }
        // Updated on every move, even without the left button, so the next step is measured from
        // the latest pointer position.
        lastPoint = point;
    }

    public override void OnMouseUp(AnnotationForm l, MouseEventArgs m)
    {
        List<ReportBase> p;
        ReportBase r, x;
        bool y = target != null;
        if (y)
        {
            target.GetHandleCount();
            target = null;
        }

        // Restores the handles that were hidden on press for lines, arrows and pens.
        p = l.GetShapes().GetVisibleShapes().ToList();
        foreach (ReportBase by in p)
        {
            by.SetHandlesVisible(true);
        }

        // The top selected shape goes to the form's option handler for its kind: Text to primary,
        // Marker to secondary.
        r = l.FindTopSelected(l);
        {
            bool @do = r != null;
            if (@do)
            {
                bool ex = r.Describe() == ShapeKind.Text;
                if (ex)
                {
                    l.ApplyPrimaryOptions(r);
                }

                bool ey = r.Describe() == ShapeKind.Marker;
                if (ey)
                {
                    l.ApplySecondaryOptions(r);
                }
            }

            {
                // The snapshot is completed from the current list and handed to AddCommand only
                // when something changed. It is then dropped, so a later release cannot add it
                // twice.
                bool id = synchronizer != null && changed;
                if (id)
                {
                    synchronizer.RebuildSecondary(l.GetShapes());
                    l.AddCommand(synchronizer);
                    synchronizer = null;
                }

                l.Capture = false;
                {
                    bool @if = !l.IsEditMode();
                    if (@if)
                    {
                        // The toolbar is repositioned only outside edit mode.
                        l.RefreshToolbarPosition();
                    }

                    l.Refresh();

                    {
                        bool @in = OverlayState.GetTheme() != ShapeKind.Text;
                        if (@in)
                        {
                            l.SetShapeKind(OverlayState.GetTheme());
                        }

                        // The pending shape, if any, ends the gesture unselected.
                        x = l.FindFirstPending();
                        {
                            bool ip = x != null;
                            if (ip)
                            {
                                x.SetSelected(false);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds only a Target region; its constructor sets nothing, so Target starts as null.
    /// </summary>
    private sealed class DragContext
    {
        public EditableSelectionRegion Target;

        public DragContext()
        {
        }
    }
}
