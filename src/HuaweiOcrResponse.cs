using System.Collections.Generic;

/// <summary>
/// The Huawei reply: result.words_block_list[] with each block's words and its four [x, y] corners.
/// </summary>
public sealed class HuaweiOcrResponse
{
    public HuaweiOcrResult result { get; set; }

    public sealed class HuaweiOcrResult
    {
        /// <summary>
        /// Property names match the reply's JSON keys exactly, including snake case.
        /// </summary>
        public List<HuaweiBlock> words_block_list { get; set; }
    }
}

public sealed class HuaweiBlock
{
    public string words { get; set; }
    public List<List<int>> location { get; set; }
}
