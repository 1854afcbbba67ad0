/// <summary>
/// Turns the page's HTML into what Word takes: a .docx file, or markup for the clipboard.
/// </summary>
public sealed class HtmlToWordConverter
{
    /// <summary>
    /// Writes a .docx whose main part points at a part holding the HTML, which Word imports when
    /// it opens the file.
    /// </summary>
    public void ConvertHtmlToDocx(string html, string path)
    {
        // A new writer is made on every call, so nothing is shared between saves.
        new PackageWriter().SaveWithAttribute(html, path);
    }

    /// <summary>
    /// Word reads MathML inside pasted HTML as equations, so the markup goes to the clipboard as
    /// it is.
    /// </summary>
    public string ConvertHtmlToOfficeMath(string html)
    {
        // The same string instance comes back, so null in gives null out.
        return html;
    }
}
