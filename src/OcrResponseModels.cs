/*
 * Plain data classes for a nested OCR result. An OcrResponse carries an error code and an OcrPage,
 * whose regions hold lines and whose lines hold words. Every bounding box, at region, line and
 * word level, is kept as a raw string rather than parsed into numbers.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Web;


internal sealed class OcrResponseModels
{
    public sealed class WordLine
    {
        public string boundingBox { get; set; }
        public List<LineWord> words { get; set; }
        public string text { get; set; }
    }

    public sealed class OcrRegion
    {
        public string boundingBox { get; set; }
        public string dir { get; set; }
        public List<WordLine> lines { get; set; }
        public string lang { get; set; }
    }

    public sealed class LineWord
    {
        public string boundingBox { get; set; }
        public string word { get; set; }
    }

    public sealed class OcrPage
    {
        public string orientation { get; set; }
        public List<OcrRegion> regions { get; set; }
    }

    public sealed class OcrResponse
    {
        public string errorCode { get; set; }
        public OcrPage Result { get; set; }
    }

}
