using System;
using System.Text;

public static class Base64Codec
{
    /// <summary>
    /// The UTF-8 text behind a Base64 string.
    /// </summary>
    public static string DecodeBase64(string text)
    {
        // Invalid Base64 throws FormatException, and a null text throws ArgumentNullException.
        return Encoding.UTF8.GetString(Convert.FromBase64String(text));
    }
}
