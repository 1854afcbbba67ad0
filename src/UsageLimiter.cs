/*
 * Counts uses per calendar day in a registry subkey under the current user and compares them with
 * dailyLimit. The constructor calls ResetIfNewDay, which writes today's date and a zero count when
 * the stored date differs from today. The count itself is read from the registry on every call,
 * while the date is checked only at construction.
 */
using System;
using Microsoft.Win32;

public sealed class UsageLimiter
{
	public UsageLimiter(string registryPath, int dailyLimit)
	{
		this.registryPath = registryPath;
		this.dailyLimit = dailyLimit;
		this.ResetIfNewDay();
	}

	private void ResetIfNewDay()
	{
		// A missing key or unparsable date yields DateTime.MinValue, which never matches today, so
		// the first run writes fresh values.
		DateTime dateTime = this.ReadDate(StringTable.ays(1503882220));
		if (dateTime.Date != DateTime.Today)
		{
			this.WriteValue(StringTable.ays(1503882220), DateTime.Today.ToString(StringTable.ays(1503882215)));
			this.WriteValue(StringTable.ays(1503816399), 0);
		}
	}

	public int GetUsageCount()
	{
		return this.ReadInt(StringTable.ays(1503816399));
	}

	public int GetLimit()
	{
		return this.dailyLimit;
	}

	public bool CanUse()
	{
		return this.GetUsageCount() < this.dailyLimit;
	}

	public void RecordUse()
	{
		bool flag = !this.CanUse();
		if (!flag)
		{
			// With limit 3 and a stored count of 2 this writes 3, after which CanUse is false and
			// further calls write nothing.
			int num = this.GetUsageCount() + 1;
			this.WriteValue(StringTable.ays(1503816399), num);
		}
	}

	public int RemainingUses()
	{
		// Clamped at zero: with limit 3 and a stored count of 5 it returns 0 rather than -2.
		return Math.Max(0, this.dailyLimit - this.GetUsageCount());
	}

	public void ResetUsage()
	{
		this.WriteValue(StringTable.ays(1503882220), DateTime.Today.ToString(StringTable.ays(1503882215)));
		this.WriteValue(StringTable.ays(1503816399), 0);
	}

	private void WriteValue(string name, object value)
	{
		// CreateSubKey opens or creates the key, so writes succeed on first run; reads use
		// OpenSubKey, which gives null when the key is absent.
		using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(this.registryPath))
		{
			registryKey.SetValue(name, value);
		}
	}

	private DateTime ReadDate(string name)
	{
		DateTime result;
		using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(this.registryPath))
		{
			string text = ((registryKey != null) ? registryKey.GetValue(name) : null)?.ToString();
			DateTime parsed;
			bool flag = DateTime.TryParse(text, out parsed);
			if (flag)
			{
				result = parsed;
				return result;
			}
		}
		result = DateTime.MinValue;
		return result;
	}

	private int ReadInt(string name)
	{
		int parsed = 0;
		using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(this.registryPath))
		{
			object value = registryKey?.GetValue(name);
			// The value goes through ToString before parsing, so a number stored as text or as an
			// integer both read back; anything else counts as 0.
			bool flag = value != null && int.TryParse(value.ToString(), out parsed);
			if (flag)
			{
				return parsed;
			}
		}
		return 0;
	}

	private readonly string registryPath;

	private readonly int dailyLimit;
}
