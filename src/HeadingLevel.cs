/// <summary>
/// Block format of the paragraph at the selection.
/// </summary>
public enum HeadingLevel
{
    /// <summary>
    /// Normal is the first member, so a default HeadingLevel is Normal.
    /// </summary>
    Normal,
    Heading1,
    Heading2,
    Heading3,
    Heading4,
    Heading5,
    Heading6,
    Preformatted
}
