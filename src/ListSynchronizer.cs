using System.Collections.Generic;

/// <summary>
/// Undo step for a change made to shapes in place (move, resize, restyle): keeps copies of the
/// list as it was before and after the change and puts one or the other back.
/// </summary>
internal sealed class ListSynchronizer : ICommand
{
    private List<ReportBase> primary;

    private List<ReportBase> secondary;

    /// <summary>
    /// Take this before the change, and call RebuildSecondary after it; Redo reads the second list.
    /// </summary>
    public ListSynchronizer(ReportCollection collection)
    {
        primary = Snapshot(collection);
    }

    public void RebuildSecondary(ReportCollection collection)
    {
        secondary = Snapshot(collection);
    }

    public override void Undo(ReportCollection collection)
    {
        Restore(collection, primary);
    }

    public override void Redo(ReportCollection collection)
    {
        Restore(collection, secondary);
    }

    private static List<ReportBase> Snapshot(ReportCollection collection)
    {
        List<ReportBase> shapes = new List<ReportBase>();
        for (int i = 0; i < collection.CountShapes(); i++)
        {
            // Stores clones, so later edits to the collection's shapes do not reach the saved
            // list.
            shapes.Add(collection[i].Clone());
        }
        return shapes;
    }

    private static void Restore(ReportCollection collection, List<ReportBase> shapes)
    {
        collection.ClearAll();
        // Walking backwards with PushFront gives back the saved order: A, B, C is pushed as C, B,
        // A and ends as A, B, C.
        for (int i = shapes.Count - 1; i >= 0; i--)
        {
            // A fresh clone each time lets the same step be undone and redone more than once.
            collection.PushFront(shapes[i].Clone());
        }
    }
}
