using System.Collections.Generic;

/// <summary>
/// The unpositioned lines of one recognition, in the order the engine gave them.
/// </summary>
public sealed class OcrResultDocument
{
    private List<OcrResultItem> items = new List<OcrResultItem>();

    /// <summary>
    /// Returns the live list, so caller changes alter this document.
    /// </summary>
    public List<OcrResultItem> GetItems()
    {
        return items;
    }

    public void SetItems(List<OcrResultItem> value)
    {
        items = value;
    }
}
