using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The local engine: runs the Packet program on an image file and returns its lines as the
/// line JSON ({"lines":[{"text","bbox":[8 ints],"words":[...]}]}), each box left-top, right-top,
/// right-bottom, left-bottom. The program gives no word boxes, so each line is its own word.
/// </summary>
public static class LocalOcrEngine
{
    public static string Run(string imagePath)
    {
        // The reply must parse with a Blocks list; an empty list gives {"lines":[]}.
        OneNoteOcrReply.ApiResponse reply = JsonConvert.DeserializeObject<OneNoteOcrReply.ApiResponse>(OneNoteOcrRunner.RunOcrProcess(imagePath));
        RawOcrModel.LineResult result = new RawOcrModel.LineResult();
        result.lines = new List<RawOcrModel.LineItem>();
        foreach (OneNoteOcrReply.TextBlock block in reply.Blocks)
        {
            List<int> bbox = new List<int>();
            // Each block needs four corner points of at least two values each; they flatten to x1,
            // y1 through x4, y4.
            for (int i = 0; i < 4; i++)
            {
                bbox.Add(block.Boxes[i][0]);
                bbox.Add(block.Boxes[i][1]);
            }
            RawOcrModel.LineItem line = new RawOcrModel.LineItem();
            line.text = block.Text;
            line.bbox = bbox;
            RawOcrModel.LocalOcrWord word = new RawOcrModel.LocalOcrWord();
            word.text = block.Text;
            // The word shares the very same bbox list object as its line.
            word.bbox = bbox;
            line.words = new List<RawOcrModel.LocalOcrWord> { word };
            result.lines.Add(line);
        }
        return JsonConvert.SerializeObject(result);
    }

    public static string Recognize(string imagePath)
    {
        // Same result as Run.
        return Run(imagePath);
    }
}
