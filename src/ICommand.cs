/// <summary>
/// One undoable step on the shape list, kept by ActionHistory.
/// </summary>
internal abstract class ICommand
{
    /// <summary>
    /// The collection is passed to each call rather than given at construction.
    /// </summary>
    public abstract void Undo(ReportCollection collection);

    public abstract void Redo(ReportCollection collection);
}
