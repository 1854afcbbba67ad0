/// <summary>
/// One engine name in a tab's interface list and whether it is offered.
/// </summary>
public sealed class InterfaceItemInfo
{
    /// <summary>
    /// The engine name shown in the tab's list.
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// Whether that engine is offered.
    /// </summary>
    public bool Enable { get; set; }
}
