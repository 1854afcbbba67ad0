using System.Collections.Generic;

internal sealed class ItemBinder : ICommand
{
    private List<ReportBase> shapes;

    public ItemBinder(ReportCollection collection)
    {
        shapes = new List<ReportBase>();
        int num = collection.CountShapes();
        for (int i = num - 1; i >= 0; i--)
        {
            shapes.Add(collection[i].Describe());
        }
    }

    public override void __nd75dcda8fd80559e97acea72(ReportCollection collection)
    {
        foreach (ReportBase shape in this.shapes)
        {
            collection.PushFront(shape);
        }
    }

    public override void __n0421dc6bea4ebea8e7d01c39(ReportCollection collection)
    {
        collection.ClearAll();
    }
}
