using System;
using System.Text;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing;

internal sealed class ImageCompressor
{
    /// <summary>
    /// 调整压缩图片质量
    /// </summary>
    /// <param name="originalImage">原始图片</param>
    /// <param name="quality">品质,建议80L</param>
    /// <returns>新图</returns>
    public static Image CompressImage(Image originalImage, long quality)
    {
        //原始图片（第一张图片）
        Bitmap bitmap = new Bitmap(originalImage);

        // Encoder parameter for image quality
        EncoderParameters encoderParams = new EncoderParameters(1);
        // Quality is a long, usually 0 to 100, and only codecs that honour the Quality parameter
        // use it.
        EncoderParameter qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
        encoderParams.Param[0] = qualityParam;
        // codec of the original image format
        ImageCodecInfo codec = GetCodecInfo(originalImage.RawFormat);
        // When no codec matches RawFormat, as with bitmaps built in memory, JPEG is used and the
        // quality applies to it.
        if (codec == null)
        {
            codec = GetCodecInfo(ImageFormat.Jpeg);
        }

        // The stream stays open for the lifetime of the returned image, as GDI+ requires
        MemoryStream stream = new MemoryStream();
        {
            bitmap.Save(stream, codec, encoderParams);
            encoderParams.Dispose();
            qualityParam.Dispose();
            return Image.FromStream(stream);
        }
    }

    private static ImageCodecInfo GetCodecInfo(ImageFormat format)
    {
        ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
        foreach (ImageCodecInfo codec in codecs)
        {
            if (codec.FormatID == format.Guid)
            {
                return codec;
            }
        }
        return null;
    }
}
