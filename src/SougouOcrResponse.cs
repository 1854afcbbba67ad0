using System.Collections.Generic;

/// <summary>
/// The Sogou reply: lines with their text and four "x,y" corner strings.
/// </summary>
public sealed class SougouOcrResponse
{
    /// <summary>
    /// Reuses SougouApiReply.FrameLine, so both reply shapes read their lines the same way.
    /// </summary>
    public List<SougouApiReply.FrameLine> result { get; set; }
}
