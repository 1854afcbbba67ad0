using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES with the first eight ASCII characters of key used as both key and IV. Ciphertext is carried
/// as uppercase hex, two characters per byte.
/// </summary>
public sealed class HexDesCipher
{
    public static string Encrypt(string text, string key)
    {
        string result;
        try
        {
            byte[] bytes = Encoding.ASCII.GetBytes(key.Substring(0, 8));
            byte[] rgbIV = bytes;
            byte[] bytes2 = Encoding.UTF8.GetBytes(text);
            DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateEncryptor(bytes, rgbIV), CryptoStreamMode.Write);
            cryptoStream.Write(bytes2, 0, bytes2.Length);
            // The final block is padded to eight bytes. Five bytes of UTF-8 text give eight bytes,
            // which is sixteen hex characters.
            cryptoStream.FlushFinalBlock();
            StringBuilder stringBuilder = new StringBuilder();
            byte[] array = memoryStream.ToArray();
            foreach (byte b in array)
            {
                stringBuilder.AppendFormat("{0:X2}", b);
            }
            result = stringBuilder.ToString();
        }
        catch
        {
            // A key shorter than eight characters, a null argument or any cipher error returns
            // null instead of throwing.
            result = null;
        }
        return result;
    }

    public static string Decrypt(string text, string key)
    {
        string result;
        try
        {
            byte[] bytes = Encoding.ASCII.GetBytes(key.Substring(0, 8));
            byte[] rgbIV = bytes;
            // An odd-length string drops its last character. A non-hex pair throws and yields
            // null.
            byte[] array = new byte[text.Length / 2];
            for (int i = 0; i < text.Length / 2; i++)
            {
                int value = Convert.ToInt32(text.Substring(i * 2, 2), 16);
                array[i] = (byte)value;
            }
            DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateDecryptor(bytes, rgbIV), CryptoStreamMode.Write);
            cryptoStream.Write(array, 0, array.Length);
            cryptoStream.FlushFinalBlock();
            result = Encoding.UTF8.GetString(memoryStream.ToArray());
        }
        catch
        {
            result = null;
        }
        return result;
    }
}
