// Stand-in for the Windows Runtime OCR host (Windows.Media.Ocr with the Windows.Graphics.Imaging,
// Windows.Storage.Streams, Windows.Globalization and Windows.Foundation types it uses), which exists
// only on Windows. The image stream and decoder hold the bytes they are given; no OCR language is
// installed on this host, so OcrEngine.TryCreateFromLanguage returns null, as Windows does for a
// language it lacks. Only the members the program calls.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Windows.Foundation
{
    public struct Rect
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}

namespace Windows.Globalization
{
    public sealed class Language
    {
        public Language(string languageTag)
        {
            LanguageTag = languageTag;
        }

        public string LanguageTag { get; }
    }
}

namespace Windows.Storage.Streams
{
    public interface IRandomAccessStream : System.IDisposable
    {
        Stream AsStream();
    }

    public sealed class InMemoryRandomAccessStream : IRandomAccessStream
    {
        private readonly MemoryStream stream = new MemoryStream();

        public Stream AsStream()
        {
            return stream;
        }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}

namespace Windows.Graphics.Imaging
{
    public sealed class SoftwareBitmap
    {
        internal SoftwareBitmap(byte[] data)
        {
            Data = data;
        }

        internal byte[] Data { get; }
    }

    public sealed class BitmapDecoder
    {
        private readonly byte[] data;

        private BitmapDecoder(byte[] data)
        {
            this.data = data;
        }

        public static Task<BitmapDecoder> CreateAsync(Windows.Storage.Streams.IRandomAccessStream stream)
        {
            // Bytes are kept, not decoded; Windows' CreateAsync fails on data that is no known
            // image format.
            return Task.FromResult(new BitmapDecoder(((MemoryStream)stream.AsStream()).ToArray()));
        }

        public Task<SoftwareBitmap> GetSoftwareBitmapAsync()
        {
            return Task.FromResult(new SoftwareBitmap(data));
        }
    }
}

namespace Windows.Media.Ocr
{
    public sealed class OcrEngine
    {
        private OcrEngine()
        {
        }

        public static OcrEngine TryCreateFromLanguage(Windows.Globalization.Language language)
        {
            return null;
        }

        public Task<OcrResult> RecognizeAsync(Windows.Graphics.Imaging.SoftwareBitmap bitmap)
        {
            // Always no lines, where Windows returns recognised text.
            return Task.FromResult(new OcrResult());
        }
    }

    public sealed class OcrResult
    {
        public IReadOnlyList<OcrLine> Lines { get; } = new List<OcrLine>();
    }

    public sealed class OcrLine
    {
        public IReadOnlyList<OcrWord> Words { get; } = new List<OcrWord>();
    }

    public sealed class OcrWord
    {
        public string Text { get; set; }
        public Windows.Foundation.Rect BoundingRect { get; set; }
    }
}
