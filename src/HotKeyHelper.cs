/*
 * Converts between key events, Keys values and hot-key text for use with the Win32 hot-key calls.
 * BuildHotKeyText and GetModifierKeyName turn a KeyEventArgs into display text, with
 * KeyDisplayText supplying each key's character through MapVirtualKey. ParseHotKey splits
 * '+'-joined text back into a Keys value and hands its modifier bits to ToModifiers to get
 * ActionKind flags.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

	public static class HotKeyHelper
	{
		[DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
		public static extern bool RegisterHotKey(IntPtr p0, int p1, uint p2, Keys p3);

		[DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
		public static extern bool UnregisterHotKey(IntPtr p0, int p1);

		[DllImport("user32.dll", EntryPoint = "MapVirtualKey")]
		private static extern int MapVirtualKey(uint p0, uint p1);

		private static char KeyToChar(Keys key)
		{
			// Mapping type 2 asks for the key's unshifted character, and the mask clears the top
			// bit, which the call sets for dead keys.
			int num = HotKeyHelper.MapVirtualKey((uint)key, 2U);
			char c = Convert.ToChar(num & 0x7FFFFFFF);
			char result = c;
			return result;
		}
		public static string KeyDisplayText(Keys key)
		{
			char c = HotKeyHelper.KeyToChar(key);
			string text = c.ToString();
			// The code falls back to the enum name when the character is whitespace, a line break
			// or the same as F1's character. For example, Keys.Space maps to a space and shows as
			// "Space".
			bool flag = char.IsWhiteSpace(c) || string.IsNullOrEmpty(text) || c == '\r' || c == '\n' || c == HotKeyHelper.KeyToChar(Keys.F1);
			string result;
			if (flag)
			{
				result = key.ToString();
			}
			else
			{
				result = (text ?? string.Empty);
			}
			return result;
		}

		public static string BuildHotKeyText(KeyEventArgs e, out string keyCodeText)
		{
			keyCodeText = e.KeyCode.ToString();
			string result;
			// Key values 16, 17 and 18 are the Shift, Control and Alt keys themselves. Pressed
			// alone, each gives one table string, and keyCodeText stays the key code name.
			bool flag = e.KeyValue == 16;
			if (flag)
			{
				result = StringTable.ays(1503816468);
			}
			else
			{
				bool flag2 = e.KeyValue == 17;
				if (flag2)
				{
					result = StringTable.ays(1503816547);
				}
				else
				{
					bool flag3 = e.KeyValue == 18;
					if (flag3)
					{
						result = StringTable.ays(1503816561);
					}
					else
					{
						StringBuilder sb = new StringBuilder();
						// Otherwise the prefix is built in Control, Alt, Shift order from the same
						// table strings. keyCodeText gets the prefix plus the enum name, while the
						// result gets the prefix plus KeyDisplayText.
						bool flag4 = e.Modifiers != Keys.None;
						if (flag4)
						{
							if (e.Control)
							{
								sb.Append(StringTable.ays(1503816547));
							}
							if (e.Alt)
							{
								sb.Append(StringTable.ays(1503816561));
							}
							if (e.Shift)
							{
								sb.Append(StringTable.ays(1503816468));
							}
						}
						keyCodeText = sb.ToString() + e.KeyCode.ToString();
						sb.Append(HotKeyHelper.KeyDisplayText(e.KeyCode));
						result = sb.ToString();
					}
				}
			}
			return result;
		}

		public static string GetModifierKeyName(KeyEventArgs e)
		{
			bool flag = e.KeyValue == 16;
			string result;
			if (flag)
			{
				result = StringTable.ays(1503816526);
			}
			else
			{
				bool flag2 = e.KeyValue == 17;
				if (flag2)
				{
					result = StringTable.ays(1503816538);
				}
				else
				{
					bool flag3 = e.KeyValue == 18;
					if (flag3)
					{
						result = StringTable.ays(1503816533);
					}
					else
					{
						result = e.KeyCode.ToString();
					}
				}
			}
			return result;
		}

		public static ActionKind ToModifiers(Keys keys)
		{
			ActionKind keyModifiers = ActionKind.None;
			// Keys.ToString lists a flag combination comma-separated, such as "A, Control". Each
			// trimmed, upper-cased part that matches a table string adds its flag, and other parts
			// are ignored.
			string[] array = keys.ToString().Split(new char[]
			{
				','
			});
			bool flag = array.Length != 0;
			if (flag)
			{
				string[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					string str = array2[i];
					bool flag2 = str.Trim().ToUpper() == StringTable.ays(1503816600);
					if (flag2)
					{
						keyModifiers |= ActionKind.Control;
					}
					else
					{
						bool flag3 = str.Trim().ToUpper() == StringTable.ays(1503816634);
						if (flag3)
						{
							keyModifiers |= ActionKind.Shift;
						}
						else
						{
							bool flag4 = str.Trim().ToUpper() == StringTable.ays(1503816630);
							if (flag4)
							{
								keyModifiers |= ActionKind.Alt;
							}
						}
					}
				}
			}
			return keyModifiers;
		}

		public static void ParseHotKey(string text, out ActionKind modifiers, out Keys key)
		{
			Keys keys = Keys.None;
			string[] array = text.Split(new char[]
			{
				'+'
			});
			bool flag = array.Length != 0;
			if (flag)
			{
				string[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					string str = array2[i];
					bool flag2 = str.Trim().ToUpper() == StringTable.ays(1503816623);
					if (flag2)
					{
						keys |= Keys.Control;
					}
					else
					{
						bool flag3 = str.Trim().ToUpper() == StringTable.ays(1503816634);
						if (flag3)
						{
							keys |= Keys.Shift;
						}
						else
						{
							bool flag4 = str.Trim().ToUpper() == StringTable.ays(1503816630);
							if (flag4)
							{
								keys |= Keys.Alt;
							}
							else
							{
								int num;
								// Numeric parts get a table prefix before KeysConverter reads
								// them, and other parts go to KeysConverter as they are.
								bool flag5 = int.TryParse(str, out num);
								if (flag5)
								{
									KeysConverter keysConverter = new KeysConverter();
									Keys keys2 = (Keys)keysConverter.ConvertFromString(StringTable.ays(1503816576) + str.Trim());
									keys |= keys2;
								}
								else
								{
									KeysConverter keysConverter2 = new KeysConverter();
									Keys keys3 = (Keys)keysConverter2.ConvertFromString(str.Trim());
									keys |= keys3;
								}
							}
						}
					}
				}
			}
			// KeyEventArgs splits the combined value: Modifiers keeps the Control, Shift and Alt
			// bits and KeyCode keeps the rest. So a Control part plus "A" gives key Keys.A, with
			// the Control bit passed to ToModifiers.
			KeyEventArgs keyEventArgs = new KeyEventArgs(keys);
			modifiers = HotKeyHelper.ToModifiers(keyEventArgs.Modifiers);
			key = keyEventArgs.KeyCode;
		}
	}
