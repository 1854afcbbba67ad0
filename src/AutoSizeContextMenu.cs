using System.Windows.Forms;

/// <summary>
/// Context menu that sizes itself to its items.
/// </summary>
public sealed class AutoSizeContextMenu : ContextMenuStrip
{
    public AutoSizeContextMenu()
    {
        // Set here so that no caller has to turn it on.
        AutoSize = true;
    }
}
