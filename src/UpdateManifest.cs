/// <summary>
/// The update feed's answer: the newest version and where it is downloaded.
/// </summary>
public sealed class UpdateManifest
{
    /// <summary>
    /// Both fields stay null until the feed's reply is read into them.
    /// </summary>
    public string version;

    public string url;
}
