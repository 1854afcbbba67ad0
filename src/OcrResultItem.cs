/// <summary>
/// One recognised line without a position.
/// </summary>
public sealed class OcrResultItem
{
    private string text;

    public void SetText(string value)
    {
        text = value;
    }

    /// <summary>
    /// Returns null until SetText has been called.
    /// </summary>
    public string GetText()
    {
        return text;
    }
}
