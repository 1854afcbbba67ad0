using System.Collections.Generic;

/// <summary>
/// The Sogou-style reply: success flag and lines with their text and four "x,y" corner strings.
/// </summary>
public sealed class SougouApiReply
{
    public sealed class OcrResponse
    {
        public int success { get; set; }
        public List<FrameLine> result { get; set; }
    }

    public sealed class FrameLine
    {
        public string content { get; set; }
        /// <summary>
        /// Holds the four corner strings of one line, each in the form "x,y".
        /// </summary>
        public List<string> frame { get; set; }
    }
}
