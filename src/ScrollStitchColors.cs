using System.Drawing;

/// <summary>
/// Colours of the scroll-capture stitcher.
/// </summary>
internal static class ScrollStitchColors
{
    /// <summary>
    /// The one-pixel image that replaces a frame with nothing new.
    /// </summary>
    internal static readonly Color UnchangedFrameFill = Color.Transparent;
}
