using mshtml;

/// <summary>
/// The editor document that pasted HTML goes to.
/// </summary>
public static class EditorRegistry
{
    /// <summary>
    /// Holds only the last document given to SetActiveEditor; passing null makes PasteHtml do
    /// nothing.
    /// </summary>
    private static IHtmlDocument activeEditor;

    public static void SetActiveEditor(IHtmlDocument document)
    {
        activeEditor = document;
    }

    public static void PasteHtml(string html)
    {
        // Pastes over the selection of the active document; failures, including no document or no
        // text selection, are swallowed.
        try
        {
            IHTMLTxtRange range = (IHTMLTxtRange)activeEditor.Selection.GetSource();
            // TrimEnd with an empty array strips trailing white space.
            range.pasteHTML(html.TrimEnd(new char[0]));
        }
        catch
        {
        }
    }
}
