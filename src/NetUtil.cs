using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;


using System.Net;
using System.Text;

using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Windows.Forms;
using System.Web;

public static class NetUtil
{

    [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto)]
    public static extern bool InternetGetCookieEx(string url, string cookieName, System.Text.StringBuilder cookieData, ref uint pchCookieData, int dwFlags, IntPtr lpReserved);


    public static byte[] ImageToPngBytes(Image bmp)
    {
        try
        {
            MemoryStream mr = new MemoryStream();
            bmp.Save(mr, ImageFormat.Png);
            byte[] buffer = new byte[mr.Length];
            mr.Position = 0;
            mr.Read(buffer, 0, (int)mr.Length);
            mr.Close();
            return buffer;
        }
        catch
        {
            return null;
        }
    }
    public static byte[] ImageToPngCopy(Image imgSource)
    {
        try
        {
            MemoryStream mr = new MemoryStream();
            imgSource.Save(mr, ImageFormat.Png);
            byte[] buffer = new byte[mr.Length];
            mr.Position = 0;
            mr.Read(buffer, 0, (int)mr.Length);
            mr.Close();
            return buffer;
        }
        catch
        {
            return null;
        }
    }
    //获取Cookie
    public static string GetCookie(string url)
    {
        uint datalen = 1024;
        StringBuilder cookieData = new StringBuilder((int)datalen);
        if (!InternetGetCookieEx(url, null, cookieData, ref datalen, 0x2000, IntPtr.Zero))
        {
            cookieData = new StringBuilder((int)datalen);
            InternetGetCookieEx(url, null, cookieData, ref datalen, 0x2000, IntPtr.Zero);

        }
        return cookieData.ToString();
    }


    /// <summary>  
    /// 合并byte[]数组 
    /// </summary>  
    public static byte[] ConcatBytes(byte[] byte1, byte[] byte2, byte[] bt3)
    {
        byte[] bt = new byte[byte1.Length + byte2.Length + bt3.Length];
        byte1.CopyTo(bt, 0);

        byte2.CopyTo(bt, byte1.Length);
        bt3.CopyTo(bt, byte1.Length + byte2.Length);
        return bt;
    }
    public static string Md5Hex(string input)
    {
        if (input == null)
            return null;
        MD5 md5 = MD5.Create();
        byte[] fromData = Encoding.UTF8.GetBytes(input);
        byte[] targetData = md5.ComputeHash(fromData);
        StringBuilder byte2String = new StringBuilder();

        for (int i = 0; i < targetData.Length; i++)
        {
            byte2String.Append(targetData[i].ToString("x2"));
        }
        return byte2String.ToString();
    }

    public static string ImageToBase64(Image img)
    {
        byte[] imgByte = ImageToPngCopy(img);
        string fromstr = Convert.ToBase64String(imgByte);
        return fromstr;
    }
    /// <summary>
    /// UrlEncode
    /// </summary>
    public static String UrlEncodeCustom(string str)
    {
        string strEncoded = string.Empty;
        strEncoded = HttpUtility.UrlEncode(str);
        strEncoded = strEncoded.Replace("+", "%20");
        return strEncoded;
    }




    /// <summary>
    /// HTTP POST方式请求数据
    /// </summary>
    /// <param name="url">URL.</param>
    /// <param name="param">POST的数据</param>
    public static string PostText(string url, string param)
    {
        byte[] bs = Encoding.UTF8.GetBytes(param);
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
        req.Method = "POST";
        req.ContentType = "application/x-www-form-urlencoded";
        req.ContentLength = bs.Length;
        req.Timeout = 8000;
        using (Stream reqStream = req.GetRequestStream())
        {
            reqStream.Write(bs, 0, bs.Length);
        }
        using (WebResponse wr = req.GetResponse())
        {
            //在这里对接收到的页面内容进行处理 
            //为了保证转换完全正确，使用UTF-8 Encoding  
            StreamReader sr = new StreamReader(wr.GetResponseStream(), Encoding.UTF8);
            string s = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            return s;
        }
    }


    /// <summary>
    /// HTTP GET方式请求数据.
    /// </summary>
    /// <param name="url">URL.</param>
    public static string FetchText(string url)
    {
        string result = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url) as HttpWebRequest;
        req.Method = "GET";
        req.ContentType = "application/json;charset=utf-8";
        try
        {

            using (HttpWebResponse wr = (HttpWebResponse)req.GetResponse())
            {
                using (StreamReader reader = new StreamReader(wr.GetResponseStream(), Encoding.UTF8))
                {
                    result = reader.ReadToEnd();
                    reader.Close();
                    wr.Close();
                }
            }
            req.Abort();
        }
        catch
        {
            result = string.Empty;
        }
        return result;
    }

    public static string PostWithAuthorization(string url, string param, string key)
    {
        byte[] bs = Encoding.UTF8.GetBytes(param);
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
        req.Method = "POST";
        
        req.ContentType = "application/x-www-form-urlencoded";
        
        req.ContentLength = bs.Length;
        req.Timeout = 8000;
        req.Headers.Add(System.Net.HttpRequestHeader.Authorization, key);
        using (Stream reqStream = req.GetRequestStream())
        {
            reqStream.Write(bs, 0, bs.Length);
        }
        using (WebResponse wr = req.GetResponse())
        {
            //在这里对接收到的页面内容进行处理 
            //为了保证转换完全正确，使用UTF-8 Encoding  
            StreamReader sr = new StreamReader(wr.GetResponseStream(), Encoding.UTF8);
            string s = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            return s;
        }
    }


}
