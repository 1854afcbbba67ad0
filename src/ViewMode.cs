/// <summary>
/// Scroll bar mode of the editor body; the name is written to the body's scroll attribute.
/// </summary>
public enum ViewMode
{
    Auto,
    Yes,
    No
}
