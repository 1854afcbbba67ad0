using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Signs image recognition requests with an app id, a secret id/key pair and a user id: the
/// plain text lists them with the expiry, the current time and a random number, and the
/// signature is Base64 of the HMAC-SHA1 of that text followed by the text itself.
/// </summary>
public static class SignatureHelper
{
    private static string appId = string.Empty;
    private static string secretId = string.Empty;
    private static string secretKey = string.Empty;
    private static string userId = string.Empty;

    public static void SetAppInfo(string appId_, string secretId_, string secretKey_, string userId_)
    {
        appId = appId_;
        secretId = secretId_;
        secretKey = secretKey_;
        userId = userId_;
    }

    /// <summary>
    /// Same as SetAppInfo. The four values are static, so one call sets them for every later
    /// signature in the process.
    /// </summary>
    public static void Initialize(string appId_, string secretId_, string secretKey_, string userId_)
    {
        SetAppInfo(appId_, secretId_, secretKey_, userId_);
    }

    public static string GetAppId()
    {
        return appId;
    }

    public static string GetUserId()
    {
        return userId;
    }

    /// <summary>
    /// Seconds since 1970 (UTC) now.
    /// </summary>
    public static string GetTimeSpan()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
    }

    /// <summary>
    /// Seconds since 1970 (UTC) at which a signature made now stops being valid.
    /// </summary>
    public static string GetExpiredTime(double seconds)
    {
        // The cast drops any fraction, so 90.7 seconds adds 90 to the current time.
        return (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + (long)seconds).ToString();
    }

    public static string AppSign(string expired, string user)
    {
        return Sign(expired, GetTimeSpan(), user);
    }

    public static string GetAuthorization(string expired, string timeSpan)
    {
        // Uses the stored user id and the caller's time, while AppSign takes a user and the
        // current time.
        return Sign(expired, timeSpan, userId);
    }

    private static string Sign(string expired, string timeSpan, string user)
    {
        // Values go into the text unencoded, and f is always empty. r is a new random number from
        // 0 to 999999999.
        string plain = string.Format("u={0}&a={1}&k={2}&e={3}&t={4}&r={5}&f=", user, appId, secretId, expired, timeSpan, new Random().Next(1000000000));
        byte[] plainBytes = Encoding.UTF8.GetBytes(plain);
        byte[] hash;
        // A null key signs with an empty key instead of throwing.
        using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(secretKey ?? string.Empty)))
        {
            hash = hmac.ComputeHash(plainBytes);
        }
        // The 20-byte HMAC-SHA1 digest comes first, followed by the plain text bytes, and the two
        // are encoded as one block.
        byte[] signed = new byte[hash.Length + plainBytes.Length];
        Buffer.BlockCopy(hash, 0, signed, 0, hash.Length);
        Buffer.BlockCopy(plainBytes, 0, signed, hash.Length, plainBytes.Length);
        return Convert.ToBase64String(signed);
    }
}
