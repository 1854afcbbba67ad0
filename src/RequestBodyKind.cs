/// <summary>
/// How RequestOptions' body is sent: its text, its bytes, or the text of the file it names.
/// </summary>
public enum RequestBodyKind
{
    String,
    Bytes,
    FilePath,
    Text = String,
    Byte = Bytes
}
