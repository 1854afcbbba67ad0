/*
 * Encrypts and decrypts strings with DES, using the same ASCII key bytes as both key and IV.
 * EncryptToHex and DecryptFromHex are a matching pair: they use the first eight key characters,
 * UTF-8 text and ciphertext written as two hex digits per byte. DecryptFromBase64 instead takes
 * Base64 input and the whole key, and decodes the plaintext with Encoding.Default. Failures are
 * handled differently by each method: EncryptToHex returns null, DecryptFromHex logs and rethrows,
 * and DecryptFromBase64 lets the exception propagate.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public sealed class DesCrypto
{
    public DesCrypto()
    {
    }

    public static string EncryptToHex(string text, string key)
    {
        StringBuilder builder;
        MemoryStream output;
        string result;
        try
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // A key shorter than eight characters makes Substring throw, which the catch turns
            // into null. Characters past the eighth are ignored.
            byte[] keyBytes = ASCIIEncoding.ASCII.GetBytes(key.Substring(0, 8));
            byte[] iv = keyBytes;
            byte[] data = Encoding.UTF8.GetBytes(text);
            output = new MemoryStream();
            // The provider's defaults, CBC mode and PKCS7 padding, apply, so the output is always
            // whole 8-byte blocks. For example, 5 bytes of text become 8 bytes (16 hex
            // characters), and 8 bytes become 16 bytes (32 characters).
            CryptoStream crypto = new CryptoStream(output, des.CreateEncryptor(keyBytes, iv), CryptoStreamMode.Write);
            crypto.Write(data, 0, data.Length);
            // Writes the padded last block; without this call the stream would be missing it.
            crypto.FlushFinalBlock();
            builder = new StringBuilder();
            foreach (byte value in output.ToArray())
            {
                // Uppercase hex, two digits per byte, which is the form DecryptFromHex parses.
                builder.AppendFormat("{0:X2}", value);
            }

            result = builder.ToString();
        }
        catch
        {
            result = null;
        }

        return result;
    }

    public static string DecryptFromBase64(string text, string key)
    {
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        byte[] data = Convert.FromBase64String(text);
        // The key text is used whole, so it must encode to exactly 8 bytes or setting Key throws.
        // Nothing in this method catches that.
        des.Key = Encoding.ASCII.GetBytes(key);
        des.IV = Encoding.ASCII.GetBytes(key);
        using (MemoryStream output = new MemoryStream())
        using (CryptoStream crypto = new CryptoStream(output, des.CreateDecryptor(), CryptoStreamMode.Write))
        {
            crypto.Write(data, 0, data.Length);
            crypto.FlushFinalBlock();
            // Uses Encoding.Default rather than the UTF-8 the hex methods use, so text from
            // EncryptToHex may not round-trip through here.
            string result = Encoding.Default.GetString(output.ToArray());
            return result;
        }
    }

    public static string DecryptFromHex(string text, string key)
    {
        try
        {
            byte[] keyBytes = ASCIIEncoding.ASCII.GetBytes(key.Substring(0, 8));
            byte[] iv = keyBytes;
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = keyBytes;
                des.IV = iv;
                // Odd-length input loses its last character: 17 characters give 8 bytes.
                byte[] data = new byte[text.Length / 2];
                for (int i = 0; i < text.Length / 2; i++)
                {
                    // A pair that is not hex throws FormatException, which is logged and rethrown
                    // below.
                    int value = Convert.ToInt32(text.Substring(i * 2, 2), 16);
                    data[i] = (byte)value;
                }

                using (MemoryStream output = new MemoryStream())
                using (CryptoStream crypto = new CryptoStream(output, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    crypto.Write(data, 0, data.Length);
                    crypto.FlushFinalBlock();
                    return Encoding.UTF8.GetString(output.ToArray());
                }
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("DESWithKey.Decrypt() error", ex.Message);
            throw;
        }
    }
}
