/// <summary>
/// The character sets and patterns the formatter's checks and clean-up passes use.
/// </summary>
public static partial class OcrTextFormatter
{
    /// <summary>
    /// Marks after which a sentence goes on, so a line ending in one is not broken.
    /// </summary>
    private const string PUNCTUATION_MARK = "，,、；;：:-—（(《“‘";

    /// <summary>
    /// Chinese marks that end a sentence.
    /// </summary>
    private const string ZH_PUNCTUATION = "。！？…”」』";

    /// <summary>
    /// The ColumnSpace setting that asks for a tab at each wide row gap.
    /// </summary>
    private const string COLUMN_SPACE_TAB = "制表符";

    /// <summary>
    /// Spaces between a digit and a Chinese character.
    /// </summary>
    private const string DEL_NUM_PREFIX = @"(?<=[\u4e00-\u9fff])\s+(?=[0-9])|(?<=[0-9])\s+(?=[\u4e00-\u9fff])";

    /// <summary>
    /// The unreadable-text marker with the spaces around it.
    /// </summary>
    private const string DEL_ENGLISH_SENTENCE = @"\s*<##>\s*";

    /// <summary>
    /// Spaces between a Chinese character and the Chinese mark after it.
    /// </summary>
    private const string DEL_ZH_PUNCTUS = @"(?<=[\u4e00-\u9fff])\s+(?=[，。！？；：、”’）》】])";

    /// <summary>
    /// Spaces between a Chinese mark and the Chinese character after it.
    /// </summary>
    private const string DEL_PUNCTUS_ZH = @"(?<=[，。！？；：、“‘（《【])\s+(?=[\u4e00-\u9fff])";

    /// <summary>
    /// Spaces before an ASCII sentence mark.
    /// </summary>
    private const string DEL_PUNCTUS_SENTENCE = @"[ \t]+(?=[,.!?;:])";

    /// <summary>
    /// Spaces between two Chinese characters.
    /// </summary>
    private const string DEL_ZH_PUNCTUS_SENTENCE = @"(?<=[\u4e00-\u9fff])[ \t]+(?=[\u4e00-\u9fff])";

    /// <summary>
    /// A Latin word broken over a line end: the two sides, joined with one space.
    /// </summary>
    private const string EN_ZH_CONTINUATION = @"([A-Za-z0-9,;:])[ \t]*\r?\n[ \t]*([A-Za-z0-9])";

    /// <summary>
    /// A line end inside Chinese text.
    /// </summary>
    private const string ZH_EN_CONTINUATION = @"(?<=[\u4e00-\u9fff，、])\r?\n(?=[\u4e00-\u9fff])";
}
