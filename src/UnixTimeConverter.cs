/*
 * Converts between DateTime values and millisecond counts from one shared epoch, as strings or
 * longs.
 */
using System;

public static class UnixTimeConverter
{
	/// <summary>
	/// Epoch is 1970-01-01 08:00, not midnight, so 08:00:01 that day yields "1000".
	/// </summary>
	private static DateTime epoch = new DateTime(1970, 1, 1, 8, 0, 0);

	public static string ToUnixMilliseconds(this DateTime time)
	{
		TimeSpan timeSpan = time.Subtract(UnixTimeConverter.epoch);
		long num = Convert.ToInt64(timeSpan.TotalMilliseconds);
		return num.ToString();
	}

	public static DateTime ParseUnixMilliseconds(string msTickts)
	{
		return UnixTimeConverter.epoch.AddMilliseconds((double)Convert.ToInt64(msTickts));
	}

	public static DateTime FromUnixMilliseconds(long msTickts)
	{
		// Zero or negative counts give DateTime.MinValue, while ParseUnixMilliseconds offsets by
		// any value.
		return (msTickts <= 0L) ? DateTime.MinValue : UnixTimeConverter.epoch.AddMilliseconds((double)msTickts);
	}
}
