// Stand-in for OpenCvSharp.Extensions (BitmapConverter), which no package registry serves here:
// converts between System.Drawing bitmaps and OpenCvSharp Mats through PNG bytes.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Mat ToMat(this Bitmap src)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                src.Save(stream, ImageFormat.Png);
                // Always three channels here, unlike OpenCvSharp, which keeps alpha.
                return Cv2.ImDecode(stream.ToArray(), ImreadModes.Color);
            }
        }

        public static Bitmap ToBitmap(this Mat src)
        {
            using (MemoryStream stream = new MemoryStream(src.ToBytes(".png")))
            using (Bitmap decoded = new Bitmap(stream))
            {
                return new Bitmap(decoded);
            }
        }
    }
}
