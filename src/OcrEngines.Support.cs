using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

public static partial class OcrEngines
{
    /// <summary>
    /// The formula service's reply: data.recognition.ocrLinesList[].data[] with each piece's value
    /// and box.
    /// </summary>
    public sealed class OcrResponse
    {
        public FormulaData data { get; set; }
    }

    public sealed class FormulaData
    {
        public FormulaRecognition recognition { get; set; }
    }

    public sealed class FormulaRecognition
    {
        public List<FormulaLine> ocrLinesList { get; set; }
    }

    public sealed class FormulaLine
    {
        public List<OcrWordBox> data { get; set; }
    }

    public sealed class OcrWordBox
    {
        public string value { get; set; }
        public int x { get; set; }
        public int y { get; set; }
        public int width { get; set; }
        public int height { get; set; }
    }

    /// <summary>
    /// A use of a built-in engine key, recorded on its own thread once the recognition succeeded.
    /// </summary>
    public sealed class PendingRequest
    {
        public string DisplayName { get; set; }
        public int Priority { get; set; }

        public void Run()
        {
            LogWriter.WriteLog(DisplayName, Priority.ToString());
        }
    }

    /// <summary>
    /// The hash of the UTF-8 text as upper-case hex without separators.
    /// </summary>
    public static string ComputeHexHash(string source, HashAlgorithm hashAlgorithm)
    {
        byte[] value = hashAlgorithm.ComputeHash(Encoding.UTF8.GetBytes(source));
        // BitConverter writes each byte as two upper-case hex digits joined by dashes. Bytes
        // {0x0A, 0xFF} give "0A-FF", and dropping the dashes leaves "0AFF". A 32-byte SHA-256 hash
        // gives 64 characters.
        return BitConverter.ToString(value).Replace("-", string.Empty);
    }

    /// <summary>
    /// Turns one escaped character (\uXXXX, the hex digits in the first group when there is one)
    /// back into the character.
    /// </summary>
    private static string DecodeEscapedMatch(Match match)
    {
        string hex = match.Groups.Count > 1 ? match.Groups[1].Value : match.Value.Substring(2);
        // The cast keeps only the low 16 bits, so "0041" gives "A" and values above FFFF do not
        // round-trip.
        return ((char)Convert.ToInt32(hex, 16)).ToString();
    }
}
