using System.Collections.Generic;

/// <summary>
/// The handwriting/column service's reply: recognize_list[].item_content.item_list[].word_info.word_list[]
/// with each word's content and box.
/// </summary>
public sealed class BaiduModels
{
    public sealed class BaiduAccurateResponse
    {
        public string error_message { get; set; }
        /// <summary>
        /// Every level of this chain defaults to null, so a reader must check each step down to
        /// word_list.
        /// </summary>
        public List<RecognizeItem> recognize_list { get; set; }
    }

    public sealed class RecognizeItem
    {
        public ItemContent item_content { get; set; }
    }

    public sealed class ItemContent
    {
        public List<ContentItem> item_list { get; set; }
    }

    public sealed class ContentItem
    {
        public WordInfo word_info { get; set; }
    }

    public sealed class WordInfo
    {
        public List<BaiduWord> word_list { get; set; }
    }

    public sealed class BaiduWord
    {
        public string content { get; set; }
        public WordCoord coord { get; set; }
    }

    public sealed class WordCoord
    {
        /// <summary>
        /// These are plain ints, so an absent value reads as 0, not null.
        /// </summary>
        public int x { get; set; }
        public int y { get; set; }
        public int width { get; set; }
        public int height { get; set; }
    }
}
