/*
 * Translates the editor's body HTML while keeping its element layout. The HTML is loaded into a
 * COM document created from a string-table CLSID. Text is collected from table cells and from
 * elements of a second string-table tag, walking them in document order and skipping blank or
 * pattern-matching entries. The collected text is passed to RunTranslation. If translation
 * succeeds and the line count is unchanged, each translated line is written back into the same
 * element it came from, and the result is shown through the main form's Invoke.
 */
using System;
using mshtml;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

public sealed partial class MainForm : CaptionForm
{
    void TranslateHtmlContent()
    {
        HtmlTranslationContext context = new HtmlTranslationContext();
        context.mainForm = this;
        // The document is created late-bound from a CLSID, so it has no designer or window.
        // Writing the HTML into it gives a DOM that can be queried with tags().
        context.document = (IHtmlDocument)(DocumentHandle)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(StringTable.ays(1503794000))));
        context.document.Write(new object[] { OcrEditor.GetBodyHtml() });

        string text = "";
        mshtml.IHTMLElementCollection allTables = (mshtml.IHTMLElementCollection)context.document.All.tags(StringTable.ays(1503794059));
        for (int t = 0; t < allTables.length; t++)
        {
            object table = allTables.item(t, Type.Missing);
            // The row count is read again through reflection on every pass, so this loop and its
            // cell loop always use the live collection sizes.
            for (int row = 0; row < (dynamic)GetComMember(GetComMember(table, StringTable.ays(1503794186)), StringTable.ays(1503794298)); row++)
            {
                object rowObject = InvokeComMember(table, StringTable.ays(1503794186), row);
                for (int col = 0; col < (dynamic)GetComMember(GetComMember(rowObject, StringTable.ays(1503794286)), StringTable.ays(1503794298)); col++)
                {
                    ///获取单元格对象
                    mshtml.IHTMLTableCell YCell = (mshtml.IHTMLTableCell)InvokeComMember(rowObject, StringTable.ays(1503794286), col);
                    if (YCell != null)
                    {
                        ///获取文本
                        string cellText = ((mshtml.IHTMLElement)YCell).innerText;
                        if (MatchesPattern(cellText) || cellText == null || cellText == "" || cellText.Trim() == "")
                        {
                            continue;
                        }
                        // Each kept cell adds its text followed by a string-table separator. The
                        // order of entries is the order the write-back walk will follow.
                        text += cellText + StringTable.ays(1503817065);
                    }
                }
            }
        }

        mshtml.IHTMLElementCollection all = (mshtml.IHTMLElementCollection)context.document.All.tags(StringTable.ays(1503850995));
        for (int i = 0; i < all.length; i++)
        {
            string paragraphText = ((mshtml.IHTMLElement)all.item(i, Type.Missing)).innerText;
            if (paragraphText != null && paragraphText.Trim() != "" && !MatchesPattern(paragraphText))
            {
                text += paragraphText + StringTable.ays(1503817065);
            }
        }

        // The source is split into lines before translation so its line count can be compared with
        // the output. For example, three kept entries and a three-line result lead to write-back,
        // while a two-line result does not.
        string[] sourceLines = text.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

        text = RunTranslation(text.Trim(), out bool flag);

        string[] translatedLines = text.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

        // When flag is false, the translated text replaces the editor content as it is, with no
        // mapping back to elements.
        if (!flag)
        {
            TranslationEditor.ReplaceWithText(text);
        }
        else
        {
            if (sourceLines.Length != translatedLines.Length)
            {
                // If the line counts differ while paused, the pause flag is cleared and a
                // string-table message is shown instead of the text.
                if (isPaused)
                {
                    isPaused = false;
                    TranslationEditor.ReplaceWithText(StringTable.ays(1503850955));
                }
                else
                {
                    TranslationEditor.ReplaceWithText(text);
                }
            }
            else
            {

                // The queue holds translated lines in output order. They are consumed one per kept
                // element in the same traversal as collection.
                Queue<string> str = new Queue<string>();
                for (int i = 0; i < translatedLines.Length; i++)
                {
                    str.Enqueue(translatedLines[i]);
                }

                for (int t = 0; t < allTables.length; t++)
                {
                    object table = allTables.item(t, Type.Missing);
                    for (int row = 0; row < (dynamic)GetComMember(GetComMember(table, StringTable.ays(1503794186)), StringTable.ays(1503794298)); row++)
                    {
                        object rowObject = InvokeComMember(table, StringTable.ays(1503794186), row);
                        for (int col = 0; col < (dynamic)GetComMember(GetComMember(rowObject, StringTable.ays(1503794286)), StringTable.ays(1503794298)); col++)
                        {
                            ///获取单元格对象
                            mshtml.IHTMLTableCell YCell = (mshtml.IHTMLTableCell)InvokeComMember(rowObject, StringTable.ays(1503794286), col);
                            if (YCell != null)
                            {
                                ///获取文本
                                string cellText = ((mshtml.IHTMLElement)YCell).innerText;
                                if (!MatchesPattern(cellText) && cellText != null && cellText.Trim() != "")
                                {
                                    ((mshtml.IHTMLElement)YCell).innerText = str.Dequeue();
                                }
                            }
                        }
                    }
                }

                // The second tag is queried again after the cells have been rewritten, so this
                // pass sees the current DOM.
                mshtml.IHTMLElementCollection all2 = (mshtml.IHTMLElementCollection)context.document.All.tags(StringTable.ays(1503850995));

                for (int i = 0; i < all2.length; i++)
                {
                    string paragraphText = ((mshtml.IHTMLElement)all2.item(i, Type.Missing)).innerText;
                    if (!MatchesPattern(paragraphText) && paragraphText != null && paragraphText.Trim() != "")
                    {
                        ((mshtml.IHTMLElement)all2.item(i, Type.Missing)).innerText = str.Dequeue();
                    }
                }

                // The finished document is shown through the main form's Invoke rather than
                // directly from this method.
                SharedState.GetMainForm().Invoke(new ThreadStart(context.ShowTranslatedDocument));

            }
        }
    }

    /// <summary>
    /// Reads a property by name through reflection's late binding. This lets COM objects be used
    /// without their typed interfaces.
    /// </summary>
    static object GetComMember(object target, string name)
    {
        return target.GetType().InvokeMember(name, BindingFlags.GetProperty, null, target, null);
    }

    /// <summary>
    /// Passes the index as the single argument, allowing the member to bind either as a method call
    /// or as an indexed property get.
    /// </summary>
    static object InvokeComMember(object target, string name, int index)
    {
        return target.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.GetProperty, null, target, new object[] { index });
    }
}
