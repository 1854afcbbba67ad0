/*
 * Makes "clear all" undoable. The constructor keeps clones of every shape, Redo empties the
 * collection, and Undo pushes the clones back in at the front.
 */
using System.Collections.Generic;

internal sealed class ItemBinder : ICommand
{
    private List<ReportBase> shapes;

    public ItemBinder(ReportCollection collection)
    {
        shapes = new List<ReportBase>();
        int num = collection.CountShapes();
        // The loop walks backwards, so the clones are stored last-first. For example, [A,B,C] is
        // stored as [C',B',A']. If PushFront inserts at the front, Undo's pushes C', then B', then
        // A' rebuild the order A',B',C'.
        for (int i = num - 1; i >= 0; i--)
        {
            shapes.Add(collection[i].Clone());
        }
    }

    public override void Undo(ReportCollection collection)
    {
        foreach (ReportBase shape in this.shapes)
        {
            collection.PushFront(shape);
        }
    }

    public override void Redo(ReportCollection collection)
    {
        collection.ClearAll();
    }
}
