/// <summary>
/// Holds a TextBlock list. GetItems returns the held list itself, not a copy, and SetItems replaces
/// it with whatever is passed, null included.
/// </summary>
public sealed class ItemHolder {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Collections.Generic.List<TextBlock> items = new System.Collections.Generic.List<TextBlock>();
    public ItemHolder() {
    }
    public System.Collections.Generic.List<TextBlock> GetItems() {
        return items;
    }
    public void SetItems(System.Collections.Generic.List<TextBlock> value) {
        items = value;
    }
}
