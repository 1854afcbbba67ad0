/// <summary>
/// Bytes keeps the raw response body beside its text.
/// </summary>
public enum ResponseFormat
{
    String,
    Bytes,
    Text = String
}
