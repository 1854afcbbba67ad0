/*
 * Nested sealed classes describe a tree of data: RootEntry holds a SectionEntry, which holds an
 * angle string and a list of LabelEntry items, and each LabelEntry pairs text with a RangeInfo of
 * left, top, width and height. The fields are private and have no accessors.
 */
using System.Collections.Generic;

internal sealed class LegacyModels
{
    public LegacyModels()
    {
    }

    public sealed class RootEntry
    {
        private SectionEntry data;
    }
    public sealed class SectionEntry
    {
        private string angle;
        private List<LabelEntry> datas;
    }
    public sealed class LabelEntry
    {
        private RangeInfo croppingRect;
        private string text;
    }
    public sealed class RangeInfo
    {
        private int height;
        private int left;
        private int top;
        private int width;
    }
}
