using System.Drawing;

/// <summary>
/// Colours of the scroll-capture stitcher.
/// </summary>
internal static class te
{
    internal static class tl
    {
        /// <summary>
        /// The one-pixel image that replaces a frame with nothing new.
        /// </summary>
        internal static readonly Color fba = Color.Transparent;
    }
}
