/*
 * Encrypts and decrypts text with DES, using a key and IV given as strings. Encrypt goes from
 * UTF-8 bytes to DES to Base64, and Decrypt reverses each step, so text only round-trips with the
 * same key and IV.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public sealed class DesCipher
{
	public DesCipher()
	{
	}

		/// <summary>
			/// 解密
			/// </summary>
			/// <param name="source">加密过后的字符串</param>
			/// <param name="key">密钥</param>
			/// <param name="iv">IV</param>
			/// <returns>解密后的字符串</returns>
	public static string Decrypt(string source, string key, string iv)
	{
		DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
		// DES needs an 8-byte key and IV, so each string must encode to exactly 8 UTF-8 bytes or
		// the setter throws. The provider's defaults, CBC mode with PKCS7 padding, apply.
		descryptoServiceProvider.Key = Encoding.UTF8.GetBytes(key);
		descryptoServiceProvider.IV = Encoding.UTF8.GetBytes(iv);
		string result;
		using (DESCryptoServiceProvider descryptoServiceProvider2 = descryptoServiceProvider)
		{
			using (ICryptoTransform cryptoTransform = descryptoServiceProvider2.CreateDecryptor())
			{
				// Text that is not valid Base64 makes this call throw a FormatException.
				byte[] bytes = Convert.FromBase64String(source);
				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
					{
						cryptoStream.Write(bytes, 0, bytes.Length);
						cryptoStream.FlushFinalBlock();
					}
					// Disposing the CryptoStream closes the MemoryStream, but ToArray still works
					// on a closed MemoryStream.
					result = Encoding.UTF8.GetString(memoryStream.ToArray());
				}
			}
		}
		return result;
	}

		public static string Encrypt(string source, string key, string iv)
		{
			DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
			descryptoServiceProvider.Key = Encoding.UTF8.GetBytes(key);
			descryptoServiceProvider.IV = Encoding.UTF8.GetBytes(iv);
			string result;
			using (DESCryptoServiceProvider descryptoServiceProvider2 = descryptoServiceProvider)
			{
				using (ICryptoTransform cryptoTransform = descryptoServiceProvider2.CreateEncryptor())
				{
					byte[] bytes = Encoding.UTF8.GetBytes(source);
					using (MemoryStream memoryStream = new MemoryStream())
					{
						using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
						{
							cryptoStream.Write(bytes, 0, bytes.Length);
							cryptoStream.FlushFinalBlock();
						}
						// PKCS7 always pads to the next 8-byte block. A 5-byte input becomes 8
						// bytes, or 12 Base64 characters, and an 8-byte input becomes 16 bytes, or
						// 24 characters.
						result = Convert.ToBase64String(memoryStream.ToArray());
					}
				}
			}
			return result;
		}
}
