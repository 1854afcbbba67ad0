/*
 * Base for tools that create shapes on an AnnotationForm. StartShape puts a new shape at index 0
 * and captures the mouse, and OnMouseUp later treats index 0 as that shape and records it through
 * form.AddCommand. The class also picks the hover cursor from shape handles and builds cursors
 * from bitmaps.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal abstract class ShapeTool : Tool
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Cursor cursor;

    protected ShapeTool()
    {
    }

    public override void OnMouseUp(AnnotationForm form, MouseEventArgs e)
    {
        form.GetShapes()[0].GetHandleCount();
        // Index 0 is taken to be the shape StartShape pushed when the drag began.
        form.AddCommand(new SourceVisitor(form.GetShapes()[0]));
        form.Refresh();
    }
    protected void StartShape(AnnotationForm form, ReportBase shape)
    {
        form.GetShapes().DeselectAll();
        form.GetShapes().PushFront(shape);
        form.Capture = true;
        form.Refresh();
    }
    public ReportBase GetSelectedShape(AnnotationForm form)
    {
        int count = form.GetShapes().CountShapes();
        // The scan runs from the last index down, so the highest-index shape whose IsSelected() is true
        // wins. It returns null when none matches.
        for (int i = count - 1; i >= 0; i--)
        {
            ReportBase shape = form.GetShapes()[i];
            if (shape.IsSelected())
            {
                return shape;
            }
        }
        return null;
    }
    public void UpdateCursor(AnnotationForm form, MouseEventArgs e)
    {
        Point point = new Point(e.X, e.Y);
        if (e.Button == MouseButtons.None)
        {
            Cursor newCursor = null;
            // Shapes are checked in index order, so the first one reporting a handle number above
            // 0 under the pointer sets the cursor. With no match, CursorSet.CursorTwo is used, and
            // nothing changes while a button is held.
            for (int i = 0; i < form.GetShapes().CountShapes(); i++)
            {
                int handle = form.GetShapes()[i].GetHandleIndexAt(point);
                if (handle > 0)
                {
                    newCursor = form.GetShapes()[i].GetHandleCursor(handle);
                    break;
                }
            }
            if (newCursor == null)
            {
                newCursor = CursorSet.CursorTwo;
            }
            form.Cursor = newCursor;
        }
    }
    protected Cursor GetCursor()
    {
        return cursor;
    }
    protected void SetCursor(Cursor value)
    {
        cursor = value;
    }
    public Cursor CreateCursor(Bitmap image, Point hotSpot)
    {
        int hotX = hotSpot.X;
        int hotY = hotSpot.Y;
        // Example: a 32x32 image with hot spot (4,4) gives a 60x60 transparent canvas and draws
        // the image at (28,28), putting the hot spot pixel at (32,32).
        Bitmap canvas = new Bitmap((image.Width * 2) - hotX, (image.Height * 2) - hotY);
        try
        {
            Graphics graphics = Graphics.FromImage(canvas);
            graphics.Clear(Color.FromArgb(0, 0, 0, 0));
            graphics.DrawImage(image, image.Width - hotX, image.Height - hotY, image.Width, image.Height);
            graphics.Dispose();
            return new Cursor(canvas.GetHicon());
        }
        finally
        {
            // The bitmap is disposed once GetHicon has produced the icon handle for the Cursor.
            canvas.Dispose();
        }
    }
}
