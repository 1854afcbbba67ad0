/*
 * Byte helpers: one encodes an Image as JPEG bytes, and the other joins three byte arrays end to
 * end in argument order.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

public static class ImageBytes
{
		/// <summary>
			/// Image转换成byte[]
			/// </summary>
			/// <param name="value">Image</param>
			/// <returns>byte[]</returns>
			public static byte[] ImageToJpegBytes(Image value)
	{
		byte[] array;
		try
		{
			MemoryStream memoryStream = new MemoryStream();
			value.Save(memoryStream, ImageFormat.Jpeg);
			byte[] array2 = new byte[memoryStream.Length];
			memoryStream.Position = 0L;
			memoryStream.Read(array2, 0, (int)memoryStream.Length);
			memoryStream.Close();
			array = array2;
		}
		catch
		{
			// Any failure, including a null image, yields null instead of an exception.
			array = null;
		}
		return array;
	}

		/// <summary>
			/// 数组合并为一个
			/// </summary>
			/// <param name="a1">数组</param>
			/// <param name="a2">数组</param>
			/// <param name="a3">数组</param>
			/// <returns>合并后的数组</returns>
			public static byte[] ConcatBytes(byte[] a1, byte[] a2, byte[] a3)
	{
		// Lengths 2, 3 and 4 give a 9-byte array with a2 at offset 2 and a3 at offset 5. A null
		// argument throws.
		byte[] array = new byte[a1.Length + a2.Length + a3.Length];
		a1.CopyTo(array, 0);
		a2.CopyTo(array, a1.Length);
		a3.CopyTo(array, a1.Length + a2.Length);
		return array;
	}
}
