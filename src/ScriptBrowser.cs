/*
 * Browser control with a white background that runs script text built from a fixed prefix, one
 * argument and a fixed suffix.
 */
using System.Drawing;
using System.Web;
using DSkin.Controls;

internal sealed class ScriptBrowser : DSkinBrowser
{
	public ScriptBrowser()
	{
		BackColor = Color.White;
	}

	public void InvokeScriptWithEncodedText(string text)
	{
		string script = StringTable.Get(1503882356) + HttpUtility.UrlEncode(text).Replace(StringTable.Get(1503799098), StringTable.Get(1503799090)) + StringTable.Get(1503882311);
		InvokeJS(script);
	}

	public void InvokeScriptWithNumber(string value)
	{
		// Drops a fixed suffix, parses the rest with Convert.ToInt32, scales it by DPI and
		// re-appends the suffix.
		int number = System.Convert.ToInt32(value.Replace(StringTable.Get(1503818273), string.Empty));
		value = DpiHelper.ScaleByDpi(number).ToString() + StringTable.Get(1503818273);
		InvokeJS(StringTable.Get(1503882320) + value + StringTable.Get(1503882311));
	}
}
