/*
 * Places numbered region markers on an AnnotationForm. When the form's cursor is CursorTwo, a
 * press adds a new selected RegionNumberMarker at the front of the shape list and labels it from
 * regionNumbers through nextNumber. Any other cursor turns a left press into select mode and hands
 * it to tools[3]. On release, a marker with sizable bounds is committed as an undoable command,
 * and one that is not sizable is removed again.
 */
using System.Drawing;
using System.Windows.Forms;

internal sealed class DragSelectTool : ShapeTool
{
    /// <summary>
    /// Holds the marker made by the latest CursorTwo press; OnMouseMove and OnMouseUp work on it.
    /// </summary>
    private RegionNumberMarker region;
    public string Caption;
    public DragSelectTool()
    {
    }
    public override void OnMouseDown(AnnotationForm sender, MouseEventArgs e)
    {
        // Without CursorTwo, a left press hands over to select mode through tools[3], and other
        // buttons do nothing.
        if (sender.Cursor != CursorSet.CursorTwo)
        {
            if (e.Button == MouseButtons.Left)
            {
                OverlayState.SetTheme(sender.GetActiveKind());
                sender.SetShapeKind(ShapeKind.Select);
                sender.tools[3].OnMouseDown(sender, e);
            }
            return;
        }
        // The 99 limit keeps nextNumber at most 99, so the index nextNumber - 1 is at most 98.
        if (sender.GetShapes().CountShapes() >= 99 || sender.nextNumber >= 99)return;
        region = new RegionNumberMarker(e.X, e.Y, sender);
        this.AddItem(sender, region);
        // The count includes the marker just added, so 1 means no other region exists.
        int amount = 0;
        foreach (ReportBase ht in sender.GetShapes().Shapes)
        {
            if (ht.Describe() == ShapeKind.Region)
                amount++;
        }
        // When the new region is the only one, numbering restarts and the label comes from regionNumbers[0].
        if (amount == 1)
            sender.nextNumber = 0;
        // With two regions present and nextNumber at 1, it becomes 2 and the label uses
        // regionNumbers[1].
        sender.nextNumber++;
        region.Label = "第" + sender.regionNumbers[sender.nextNumber - 1].ToString() + "区";
    }

    /// <summary>
    /// PushFront puts the item at index 0, which OnMouseUp depends on when it calls RemoveAt(0).
    /// Setting Capture keeps mouse events coming to the form while dragging.
    /// </summary>
    protected void AddItem(AnnotationForm sender, ReportBase item)
    {
        sender.GetShapes().DeselectAll();
        sender.GetShapes().PushFront(item);
        sender.Capture = true;
        item.SetSelected(true);
        sender.Refresh();
    }
    public override void OnMouseMove(AnnotationForm sender, MouseEventArgs e)
    {
        this.UpdateCursor(sender, e);
        if (e.Button == MouseButtons.Left)
        {
            if (region != null)
            {
                region.SetPaddingEnabled(true);
            }
            else
            {
                sender.SetShapeKind(ShapeKind.Move);
            }
        }
    }
    public override void OnMouseUp(AnnotationForm sender, MouseEventArgs e)
    {
        if (region != null)
        {
            sender.numberBox.SetValue(((ReportBase)region).GetHandleCount());
            
            OverlayState.SetSavedBounds(((ReportBase)region).GetBounds());
            if (DrawingExtensions.IsSizable(((ReportBase)region).GetBounds()))
            {
                using (RegionScope undo = new RegionScope(sender, ((ReportBase)region).GetPaddedBounds))
                {
                    ((ReportBase)region).GetHandleCount();
                    sender.AddCommand(new SourceVisitor(region));
                }
                return;
            }
            // Removes a marker too small to be sizable, relying on AddItem having placed it at
            // index 0.
            sender.GetShapes().RemoveAt(0);
            
        }
    }
}
