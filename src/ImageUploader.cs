/*
 * Sends a bitmap to a remote web service. The image is encoded as JPEG, converted to Base64 and
 * wrapped between two fixed string-table fragments to form the request body. The request is then
 * signed with a key and secret from the string table and posted, and the raw response text is
 * returned to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using APIGATEWAY_SDK;

internal sealed class ImageUploader
{
    public ImageUploader()
    {
    }

    public static byte[] EncodeJpeg(System.Drawing.Image image)
    {
        MemoryStream memoryStream = new MemoryStream();
        image.Save(memoryStream, ImageFormat.Jpeg);
        // The array is sized from the stream length, and the position is reset to zero before
        // reading, so the single Read on the MemoryStream returns every byte that Save wrote.
        byte[] array = new byte[memoryStream.Length];
        memoryStream.Position = 0L;
        memoryStream.Read(array, 0, array.Length);
        memoryStream.Close();
        return array;
    }

    public static string UploadImage(Bitmap bitmap)
    {
        string data = Convert.ToBase64String(ImageUploader.EncodeJpeg(bitmap));
        string text = StringTable.GetString(1503832567) + data + StringTable.GetString(1503832980);
        Signer signer = new Signer();
        signer.Key = StringTable.GetString(1503876604);
        signer.Secret = StringTable.GetString(1503876551);
        HttpRequest httpRequest = new HttpRequest(StringTable.GetString(1503799140), null, null, null);
        httpRequest.method = StringTable.GetString(1503801699);
        httpRequest.host = StringTable.GetString(1503832625);
        httpRequest.uri = StringTable.GetString(1503833082);
        httpRequest.body = text;
        httpRequest.headers.Add(StringTable.GetString(1503832653), StringTable.GetString(1503832656));
        // Sign turns the descriptive request into an HttpWebRequest. The body is written to its
        // request stream below, and only then does GetResponse send the request.
        HttpWebRequest httpWebRequest = signer.Sign(httpRequest);
        StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());
        streamWriter.Write(httpRequest.body);
        streamWriter.Flush();
        using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
        using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
        {
            string text2 = streamReader.ReadToEnd();
            return text2;
        }
    }
}
