/// <summary>
/// An undoable command. Redo clears the selection and pushes the stored report to the front; Undo
/// removes whatever is first. The constructor stores a clone, while SetSource stores its argument
/// uncloned and ignores reader.
/// </summary>
internal sealed class SourceVisitor : ICommand
{
    private ReportBase source;

    public SourceVisitor(ReportBase start)
    {
        source = start.Clone();
    }

    public override void Undo(ReportCollection reader)
    {
        reader.RemoveFirst();
    }

    public void SetSource(ReportBase grammarElementExpression, ReportCollection reader)
    {
        source = grammarElementExpression;
    }

    public override void Redo(ReportCollection reader)
    {
        reader.DeselectAll();
        reader.PushFront(source);
    }
}
