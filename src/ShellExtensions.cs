using System.Windows.Forms;
using Newtonsoft.Json;

/// <summary>
/// Small shell helpers: number parsing, text clean-up, messages to the user.
/// </summary>
public static partial class ShellExtensions
{
    /// <summary>
    /// The value's text as an int; 0 when it is null or not a number.
    /// </summary>
    public static int ToInt32(object value)
    {
        int result;
        // Text outside the int range, such as "3000000000", also gives 0 rather than throwing.
        if (value == null || !int.TryParse(value.ToString().Trim(), out result))
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Removes line breaks and tabs, joining the pieces.
    /// </summary>
    public static string StripDelimiters(string text)
    {
        if (text == null)
        {
            return string.Empty;
        }
        // Nothing is put in place of the removed characters, so "a\r\nb\tc" becomes "abc".
        return text.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty);
    }

    public static bool IsNullOrBlank(string text)
    {
        return string.IsNullOrWhiteSpace(text);
    }

    /// <summary>
    /// A copy of the value made through its JSON form.
    /// </summary>
    public static T DeepCopyAs<T>(T value)
    {
        // Only members Newtonsoft serializes are copied; the rest keep their constructor defaults
        // in the copy. A null value gives null.
        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
    }

    public static void ShowInfoMessage(string text)
    {
        MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Tells the user that a task failed.
    /// </summary>
    public static void RunUiTask(string text)
    {
        // Blocks the caller until the user closes the warning box.
        MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Tells the user that a task is done.
    /// </summary>
    public static void RunOnUiThread(string text)
    {
        MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}
