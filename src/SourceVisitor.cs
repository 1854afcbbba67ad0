internal sealed class SourceVisitor : ICommand
{
    private ReportBase source;

    public SourceVisitor(ReportBase start)
    {
        // Stores what Describe returns, not start itself; SetSource later replaces it directly.
        source = start.Describe();
    }

    public override void __nd75dcda8fd80559e97acea72(ReportCollection reader)
    {
        reader.RemoveFirst();
    }

    /// <summary>
    /// reader is not used.
    /// </summary>
    public void SetSource(ReportBase grammarElementExpression, ReportCollection reader)
    {
        source = grammarElementExpression;
    }

    public override void __n0421dc6bea4ebea8e7d01c39(ReportCollection reader)
    {
        // Selection is cleared before source is pushed to the front.
        reader.DeselectAll();
        reader.PushFront(source);
    }
}
