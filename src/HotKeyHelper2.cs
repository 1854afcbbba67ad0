/*
 * Registers and unregisters global hotkeys through user32, and converts hotkeys between key
 * events, display strings and parsed modifier and key values. FormatKeyChord turns a key press
 * into both a readable label and an enum-name string. ParseHotKey reads such a "+"-separated
 * string back into Keys, and GetModifierFlags reduces the modifier part to MessageFlags.
 * GetKeyChar and KeyToText supply the printable character shown for the main key.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.AccessControl;

/// 热键
public static class HotKeyHelper2
{
    /// <summary>
    /// 注册热键
    /// </summary>
    [DllImport("user32.dll")]        //热键注册函数
    public static extern bool RegisterHotKey(
        IntPtr hWnd,                 //要定义热键的窗口的句柄
        int id,                       //定义热键ID
        uint fsModifiers,          //标识热键是否在按Alt、Ctrl、Shift、Windows等键时才会生效
        Keys vk                        //定义热键的内容
        );

    /// <summary>
    /// 注销热键
    /// </summary>
    [DllImport("user32.dll")]        //热键注销函数
    public static extern bool UnregisterHotKey(
        IntPtr hWnd,                  //要取消热键的窗口的句柄
        int id                       //要取消热键的ID
        );

    /// <summary>
    /// 虚拟键码转换
    /// </summary>
    [DllImport("user32.dll")]
    private static extern int MapVirtualKey(uint a, uint b);

    /// <summary>
    /// 获取主键对应的字符
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    private static char GetKeyChar(Keys key)
    {
        // Mode 2 of MapVirtualKey is the Win32 virtual-key-to-character mapping.
        int keyValue;
        // If user32 or its entry point cannot be loaded, the key is treated as having no character
        // (0).
        try
        {
            keyValue = MapVirtualKey((uint)key, 2);
        }
        catch (DllNotFoundException)
        {
            keyValue = 0;
        }
        catch (EntryPointNotFoundException)
        {
            keyValue = 0;
        }
        // Masking to the low 16 bits keeps the value in char range, so Convert.ToChar cannot
        // overflow on flag bits in the high word.
        return Convert.ToChar(keyValue & 0xFFFF);
    }

    /// <summary>
    /// 获取热键的字符串描述
    /// </summary>
    /// <returns></returns>
    public static string KeyToText(Keys key)
    {
        // Keys that map to a character show that character, e.g. Keys.A gives "A".
        char keyChar = GetKeyChar(key);
        string res = keyChar.ToString();
        // Comparing with F1's mapping catches keys that have no character, such as F5, as well as
        // space, CR and LF; those fall back to the enum name, e.g. "F5" or "Space".
        if (char.IsWhiteSpace(keyChar) || string.IsNullOrEmpty(res) || keyChar == '\r' || keyChar == '\n' || keyChar == GetKeyChar(Keys.F1))
        {
            res = key.ToString();
        }
        return res ?? string.Empty;
    }


    /// <summary>
    /// 监听热键
    /// Shift的KeyValue=16，Control的KeyValue=17，Alt的KeyValue=18。
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public static string FormatKeyChord(KeyEventArgs e, out string keyvalue)
    {
        // A lone modifier press returns only its prefix, and keyvalue stays the raw code name such
        // as "ShiftKey".
        keyvalue = e.KeyCode.ToString();
        if (e.KeyValue == (int)Keys.ShiftKey)
        {
            return "Shift + ";
        }
        else if (e.KeyValue == (int)Keys.ControlKey)
        {
            return "Control + ";
        }
        else if (e.KeyValue == (int)Keys.Menu)
        {
            return "Alt + ";
        }
        else
        {
            // Modifiers are always appended in the order Control, Alt, Shift, whatever order they
            // were pressed in.
            StringBuilder keysConbination = new StringBuilder();
            if (e.Modifiers != Keys.None)
            {
                if (e.Control)
                {
                    keysConbination.Append("Control + ");
                }
                if (e.Alt)
                {
                    keysConbination.Append("Alt + ");
                }
                if (e.Shift)
                {
                    keysConbination.Append("Shift + ");
                }

            }
            // keyvalue uses enum names and the return value uses KeyToText, so Ctrl+1 gives
            // keyvalue "Control + D1" but returns "Control + 1".
            keyvalue = keysConbination.ToString() + e.KeyCode.ToString();
            keysConbination.Append(HotKeyHelper2.KeyToText(e.KeyCode));
            return keysConbination.ToString();
        }
    }
    /// <summary>
    /// Maps a lone modifier press to the name Shift, Control or Alt; any other key returns its
    /// KeyCode name.
    /// </summary>
    public static string GetKeyName(KeyEventArgs e)
    {
        if (e.KeyValue == (int)Keys.ShiftKey)
        {
            return Keys.Shift.ToString();
        }
        else if (e.KeyValue == (int)Keys.ControlKey)
        {
            return Keys.Control.ToString();
        }
        else if (e.KeyValue == (int)Keys.Menu)
        {
            return Keys.Alt.ToString();
        }
        else
        {
            return e.KeyCode.ToString();
        }
    }

    /// <summary>
    /// Keys转换为KeyEventArgs的Modifiers
    /// </summary>
    /// <param name="keys"></param>
    /// <returns></returns>
    public static MessageFlags GetModifierFlags(Keys keys)
    {
        MessageFlags res = default(MessageFlags);
        // A combined Keys value prints as comma-separated flag names, e.g. Control|Shift|A prints
        // "A, Shift, Control"; non-modifier pieces are ignored.
        string[] keysArry = keys.ToString().Split(new char[] { ',' });
        if (keysArry.Length > 0)
        {
            foreach (string keysItem in keysArry)
            {
                if (keysItem.Trim().ToUpper() == "CONTROL")
                {
                    res |= MessageFlags.Control;
                }
                else if (keysItem.Trim().ToUpper() == "SHIFT")
                {
                    res |= MessageFlags.Shift;
                }
                else if (keysItem.Trim().ToUpper() == "ALT")
                {
                    res |= MessageFlags.Alt;
                }
            }

        }
        return res;
    }

    /// <summary>
    /// 字符串转换为KeyEventArgs
    /// </summary>
    /// <param name="str"></param>
    /// <param name="modifiers"></param>
    /// <param name="kyes"></param>
    public static void ParseHotKey(string str, out MessageFlags modifiers, out Keys kyes)
    {
        Keys keysTmp = Keys.None;
        // Expects text shaped like FormatKeyChord's keyvalue, e.g. "Control + Shift + D1".
        string[] strArry = str.Split(new char[] { '+' });
        if (strArry.Length > 0)
        {
            foreach (string item in strArry)
            {
                if (item.Trim().ToUpper() == "CONTROL")
                {
                    keysTmp |= Keys.Control;
                }
                else if (item.Trim().ToUpper() == "SHIFT")
                {
                    keysTmp |= Keys.Shift;
                }
                else if (item.Trim().ToUpper() == "ALT")
                {
                    keysTmp |= Keys.Alt;
                }
                else
                {
                    int num;
                    // A bare number is prefixed with "D", so "1" is read as the top-row digit key
                    // D1.
                    if (int.TryParse(item, out num))
                    {
                        KeysConverter kcTemp = new KeysConverter();
                        keysTmp |= (Keys)kcTemp.ConvertFromString("D" + item.Trim());
                    }
                    else
                    {
                        KeysConverter kcTemp = new KeysConverter();
                        keysTmp |= (Keys)kcTemp.ConvertFromString(item.Trim());
                    }
                }
            }
        }
        // KeyEventArgs splits the combined value back into its modifier bits and its key code;
        // e.g. "Control + 1" yields the Control flag and Keys.D1.
        KeyEventArgs keyEventArgsTemp = new KeyEventArgs(keysTmp);
        modifiers = GetModifierFlags(keyEventArgsTemp.Modifiers);
        kyes = keyEventArgsTemp.KeyCode;
    }
}
