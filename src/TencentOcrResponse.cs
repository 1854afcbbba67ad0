using System.Collections.Generic;

/// <summary>
/// The Tencent reply: msg, and data.item_list[] with each line's text and boxes.
/// </summary>
public sealed class TencentOcrResponse
{
    public string msg { get; set; }
    public TencentOcrData data { get; set; }

    public sealed class TencentOcrData
    {
        /// <summary>
        /// Null when the reply has no data or no item_list, so check both levels before iterating.
        /// </summary>
        public List<TencentOcrItem> item_list { get; set; }
    }

    public sealed class TencentOcrItem
    {
        public string itemstring { get; set; }
        /// <summary>
        /// Here itemcoord is a list of boxes, unlike ResultItem.itemcoord, which is a single box.
        /// </summary>
        public List<TencentItemCoord> itemcoord { get; set; }
    }
}

public sealed class TencentItemCoord
{
    public int x { get; set; }
    public int y { get; set; }
    public int width { get; set; }
    public int height { get; set; }
}
