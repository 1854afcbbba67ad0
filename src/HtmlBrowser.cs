/*
 * Hosts an MSHTML page in a WebBrowser control and turns its content into clipboard text,
 * converted markup or a saved file. Ctrl+C reaches PreProcessMessage, which calls CopySelection;
 * that reads the selected range through GetSelectionRange and builds two forms of it. CleanHtml
 * strips nodes and lets a separate MSHTML document compute the plain text, while
 * FormatForClipboard runs CleanForExport and then HtmlToWordConverter. InvokeScriptAndCapture runs
 * a page script, hooks OnElementClicked to body mouse-down and snapshots the page; a later click
 * sets markedElement, which the CopyClicked and CopyNextSiblingText methods read. SaveDocument
 * exports the whole body through CleanForExport to a file chosen in a dialog.
 */
using HtmlAgilityPack;
using mshtml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Xsl;

public sealed class HtmlBrowser : WebBrowser
{
    public XslCompiledTransform Transform;
    /// <summary>
    /// Element chosen by the last OnElementClicked call, the nearest ancestor of the click target
    /// whose attribute matched; read by CopyNextSiblingText, CopyClickedValue and
    /// CopyClickedReference.
    /// </summary>
    private HtmlElement markedElement;
    /// <summary>
    /// Root outer HTML taken at the end of each InvokeScriptAndCapture run; empty until the first
    /// run succeeds, and left unchanged when a run throws.
    /// </summary>
    public string CapturedHtml = string.Empty;
    private string bodyH = StringTable.ays(1503882404);
    private string footH = StringTable.ays(1503882989);

    public HtmlBrowser()
    {
        this.AllowWebBrowserDrop = false;
        this.ScriptErrorsSuppressed = true;
        this.IsWebBrowserContextMenuEnabled = false;
        // Drops, script error dialogs and the built-in context menu are turned off before 11 is
        // passed to BrowserEmulation.ApplyEmulationMode.
        BrowserEmulation.ApplyEmulationMode(11);
    }

    /// <summary>
    /// Static prefix and suffix placed around the cleaned markup by both CleanHtml and
    /// CleanForExport, so both results carry the same surrounding markup.
    /// </summary>
    private static string bdcss = StringTable.ays(1503883188);
    private static string bdjs = StringTable.ays(1503875246);

    /// <summary>
    /// The fixed string is appended directly to AppDataFolder with no separator inserted here.
    /// </summary>
    public void NavigateHome() => Navigate(UserDataStore.AppDataFolder + StringTable.ays(1503824589));

    /// <summary>
    /// Follows parentElement links up from body until one has no parent, which is the document
    /// root, so the returned outerHTML covers head as well as body; this needs a loaded document.
    /// </summary>
    public string GetRootOuterHtml()
    {
        System.Windows.Forms.HtmlDocument doc = Document;
        IHtmlDocument left = (IHtmlDocument)doc.DomDocument;
        IHTMLElement bodyEle = left.Body;

        while (!(bodyEle.parentElement == null))
        {
            bodyEle = bodyEle.parentElement;
        }

        return bodyEle.outerHTML;
    }

    public void InvokeScriptAndCapture(string scriptName, string argument)
    {
        // Every exception is swallowed, so a missing script or an unloaded document changes
        // nothing and reports nothing.
        try
        {
            this.ResetState();
            this.Document.InvokeScript(scriptName,
                new object[] {argument});
            // Removing the handler before adding it keeps OnElementClicked attached only once when
            // this method runs again on the same body.
            this.Document.Body.MouseDown -= OnElementClicked;
            this.Document.Body.MouseDown += OnElementClicked;
            // The snapshot is taken after the script has run, so it includes any changes the
            // script made to the page.
            CapturedHtml = GetRootOuterHtml();
        }
        catch
        {
        }
    }

    public string InvokeScriptForResult(string scriptName)
    {
        // A null script result comes back as null; a non-string result makes the cast throw
        // InvalidCastException.
        string result = (string) Document.InvokeScript(scriptName);
        return result;
    }

    private bool EqualsIgnoreCase(string ss, string se)
    {
        return string.Compare(ss, se, StringComparison.OrdinalIgnoreCase) == 0;
    }

    /// <summary>
    /// Returns the selection's text range only when its status matches one of two accepted values,
    /// ignoring case; any other status, or any exception, gives null, which GetSelectedText treats
    /// as no selection.
    /// </summary>
    private IHTMLTxtRange GetSelectionRange()
    {
        IHTMLTxtRange result = null;
        try
        {
            System.Windows.Forms.HtmlDocument h = Document;
            IHtmlDocument h2 = (IHtmlDocument)h.DomDocument;
            IStatusSource selection = h2.Selection;
            if (EqualsIgnoreCase(selection.Status, StringTable.ays(1503826006)) ||
                EqualsIgnoreCase(selection.Status, StringTable.ays(1503875221)))
            {
                IHTMLTxtRange createRange = (IHTMLTxtRange)selection.GetSource();
                result = createRange;
            }
        }
        catch(Exception)
        {
            result = null;
        }

        return result;
    }

    public string GetDocumentHtml()
    {
        // The markup comes from a page script and is re-serialized by HtmlAgilityPack, so the
        // result is that library's output rather than the raw script string.
        string innerhtml = this.InvokeScriptForResult(StringTable.ays(1503875296));
        HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
        doc.LoadHtml(innerhtml);

        StringBuilder sb = new StringBuilder();
        using(StringWriter sr = new StringWriter(sb))
        {
            doc.Save(sr);
        }
        return sb.ToString();
    }

    public static HtmlAgilityPack.HtmlDocument RemoveNodesBySelector(HtmlAgilityPack.HtmlDocument doc, string tt)
    {
        // The query is a fixed prefix followed by tt, and the same document instance is changed
        // and returned; SelectNodes returns null rather than an empty collection when nothing
        // matches, hence the check.
        HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(StringTable.ays(1503803425) + tt);
        if(nodes != null)
            foreach (HtmlNode node in nodes)
                node.Remove();
        return doc;
    }

    public string CleanHtml(string innerhtml)
    {
        HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
        doc.LoadHtml(innerhtml);

        // Each call queries the document as the previous call left it, so nodes already removed
        // together with an ancestor are not matched again.
        RemoveNodesBySelector(doc, StringTable.ays(1503875326));

        RemoveNodesBySelector(doc, StringTable.ays(1503825066));
        RemoveNodesBySelector(doc, StringTable.ays(1503875273));
        RemoveNodesBySelector(doc, StringTable.ays(1503800476));
        RemoveNodesBySelector(doc, StringTable.ays(1503794142));

        RemoveNodesBySelector(doc, StringTable.ays(1503875367));
        RemoveNodesBySelector(doc, StringTable.ays(1503875332));
        RemoveNodesBySelector(doc, StringTable.ays(1503875449));
        RemoveNodesBySelector(doc, StringTable.ays(1503875417));
        RemoveNodesBySelector(doc, StringTable.ays(1503875493));
        RemoveNodesBySelector(doc, StringTable.ays(1503875462));

        // Matched nodes with children are replaced by a node built from fixed markup around their
        // InnerText; InnerText keeps only text, so nested tags inside are flattened.
        HtmlNodeCollection codeNodes = doc.DocumentNode.SelectNodes(StringTable.ays(1503875577));
        if (codeNodes != null)
        {
            foreach (HtmlNode node in codeNodes)
            {
                if (node.ChildNodes.Count > 0)
                {
                    if (node.InnerText != null)
                    {
                        HtmlNode tNode = HtmlNode.CreateNode(StringTable.ays(1503875546) + node.InnerText +
                                                             StringTable.ays(1503875626));
                        // SelectNodes returns its own collection, so replacing nodes in the tree
                        // does not disturb this loop.
                        node.ParentNode.ReplaceChild(tNode, node);
                    }
                }
            }
        }
        // Nodes lacking the checked attribute are kept; those whose value contains either marker
        // string are removed.
        HtmlNodeCollection telinfos = doc.DocumentNode.SelectNodes(StringTable.ays(1503875643));
        if (telinfos != null)
        {
            foreach (HtmlNode node in telinfos)
            {
                if (node.Attributes[StringTable.ays(1503794142)] != null)
                {
                    if (node.Attributes[StringTable.ays(1503794142)].Value.Contains(StringTable.ays(1503875639)) ||
                        node.Attributes[StringTable.ays(1503794142)].Value.Contains(StringTable.ays(1503875614)))
                    {
                        node.Remove();
                    }
                }
            }
        }

        string resultstr = string.Empty;
        // A separate MSHTML document is created from a CLSID and given the wrapped markup, so the
        // text comes from that engine's body innerText and not from HtmlAgilityPack.
        DocumentHandle docDomClass = (DocumentHandle)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.ays(1503794000))));
        IHtmlDocument document = (IHtmlDocument)(object)docDomClass;
        document.Write(new object[]
        {
            bdcss + doc.DocumentNode.InnerHtml + bdjs
        });
        if (document.Body.innerText != null)
        {
            // Two different substrings are both replaced with the same string, and the result is
            // trimmed.
            resultstr = document.Body.innerText.Replace(StringTable.ays(1503875682), StringTable.ays(1503826111)).Replace(StringTable.ays(1503875707), StringTable.ays(1503826111)).Trim();
        }
        return resultstr;
    }

    /// <summary>
    /// Static counterpart of CleanHtml that keeps markup: it removes a partly different set of
    /// selections, unwraps matched nodes, drops the same marker nodes and returns the markup
    /// wrapped in bdcss and bdjs.
    /// </summary>
    public static string CleanForExport(string baseString)
    {
        HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
        doc.LoadHtml(baseString);

        RemoveNodesBySelector(doc, StringTable.ays(1503875326));
        RemoveNodesBySelector(doc, StringTable.ays(1503800476));
        RemoveNodesBySelector(doc, StringTable.ays(1503794142));
        RemoveNodesBySelector(doc, StringTable.ays(1503875700));
        RemoveNodesBySelector(doc, StringTable.ays(1503875332));
        RemoveNodesBySelector(doc, StringTable.ays(1503875449));
        RemoveNodesBySelector(doc, StringTable.ays(1503875417));
        RemoveNodesBySelector(doc, StringTable.ays(1503875493));
        RemoveNodesBySelector(doc, StringTable.ays(1503875462));
        HtmlNodeCollection codeNodes = doc.DocumentNode.SelectNodes(StringTable.ays(1503875649));
        if (codeNodes != null)
        {
            foreach (HtmlNode node in codeNodes)
            {
                if (node.ChildNodes.Count > 0)
                {
                    // Only the first child's inner HTML survives, so the first child's own tag and
                    // any later children are dropped.
                    node.InnerHtml = node.ChildNodes[0].InnerHtml;
                    // This attribute is removed without a null check, so each matched node with
                    // children is expected to carry it; the indexer yields null when an attribute
                    // is absent.
                    node.Attributes[StringTable.ays(1503875744)].Remove();
                    if (node.Attributes[StringTable.ays(1503794142)] != null)
                    {
                        node.Attributes[StringTable.ays(1503794142)].Value = string.Empty;
                    }
                }
            }
        }
        HtmlNodeCollection telinfos = doc.DocumentNode.SelectNodes(StringTable.ays(1503875643));
        if (telinfos != null)
        {
            foreach (HtmlNode node in telinfos)
            {
                if (node.Attributes[StringTable.ays(1503794142)] != null)
                {
                    if (node.Attributes[StringTable.ays(1503794142)].Value.Contains(StringTable.ays(1503875639)) || node.Attributes[StringTable.ays(1503794142)].Value.Contains(StringTable.ays(1503875614)))
                    {
                        node.Remove();
                    }
                }
            }
        }
        // The result is markup, not text, and FormatForClipboard and _backup hand it on to
        // HtmlToWordConverter.
        string resultstr = bdcss + doc.DocumentNode.InnerHtml + bdjs;
        return resultstr;
    }

    public void SaveDocument()
    {
        _backup();
    }

    public void SetFontFamily(string fontFamily)
    {
        System.Windows.Forms.HtmlDocument h = Document;
        IHtmlDocument h2 = (IHtmlDocument)h.DomDocument;
        StyleSheetCollection sheets = h2.StyleSheets;
        object index = 0;
        IHTMLRuleStyle irs;
        // Edits rule 0 of stylesheet 0 in the live document, so the change shows without
        // reloading; that first rule must exist, and dynamic binding leaves the member lookup
        // until run time.
        irs = ((dynamic)sheets.Item(ref index)).rules.item(0).style;
        irs.fontFamily = fontFamily;
    }

    public void SetFontSize(string bodyFontSize)
    {
        System.Windows.Forms.HtmlDocument h = Document;
        IHtmlDocument h2 = (IHtmlDocument)h.DomDocument;
        StyleSheetCollection sheets = h2.StyleSheets;
        object index = 0;
        IHTMLRuleStyle irs;
        // Same path as SetFontFamily, but sets the font size on that rule.
        irs = ((dynamic)sheets.Item(ref index)).rules.item(0).style;
        irs.fontSize = bodyFontSize;
    }

    public static void EmptyStub(string content, string page)
    {
    }

    public override bool PreProcessMessage(ref Message msg)
    {
        // Each message reaching this override is read as a key code from WParam combined with the
        // current modifiers; for example WParam 0x43 with Ctrl held gives KeyCode C with Control
        // true.
        PreviewKeyDownEventArgs preview = new PreviewKeyDownEventArgs(((Keys) ((int) msg.WParam) | ModifierKeys));
        bool flag = preview.KeyCode == Keys.C && preview.Control;
        bool result;
        if (flag)
        {
            // Returning true marks Ctrl+C as handled, so the browser's own copy does not run as
            // well.
            this.CopySelection();
            result = true;
        } else {
            result = base.PreProcessMessage(ref msg);
        }

        return result;
    }

    public string FormatForClipboard(string html)
    {
        string s = CleanForExport(html);
        HtmlToWordConverter tg = new HtmlToWordConverter();
        // The cleaned markup is passed to ConvertHtmlToOfficeMath, and the converted string is
        // returned unchanged.
        s = tg.ConvertHtmlToOfficeMath(s);
        string a = s;
        return a;
    }

    public string GetSelectedText(out string bodyH)
    {
        // The out parameter bodyH hides the field of the same name. With no selection, or a range
        // whose text is null, both outputs stay empty.
        string bodyP = bodyH = string.Empty;
        IHTMLTxtRange bodyRagen = GetSelectionRange();
        if (bodyRagen != null && bodyRagen.text != null)
        {
            bodyH = CleanHtml(bodyRagen.htmlText);
            // The text form has one substring swapped for a second string; that second string is
            // then removed from the converted form, which is also trimmed.
            bodyH = bodyH.Replace(StringTable.ays(1503801014), StringTable.ays(1503817065));
            bodyP = FormatForClipboard(bodyRagen.htmlText);
            bodyP = bodyP.Replace(StringTable.ays(1503817065), string.Empty).Trim();
        }
        return bodyP;
    }

    public string GetBodyText(out string bodyH)
    {
        string bodyP = bodyH = string.Empty;
        // Uses the same two-output steps as GetSelectedText, applied to the whole body's
        // InnerHtml.
        bodyH = CleanHtml(Document.Body.InnerHtml);
        bodyH = bodyH.Replace(StringTable.ays(1503801014), StringTable.ays(1503817065));
        bodyP = FormatForClipboard(Document.Body.InnerHtml);
        bodyP = bodyP.Replace(StringTable.ays(1503817065), string.Empty).Trim();
       return bodyP;
    }

    /// <summary>
    /// 复制选中内容到剪切板
    /// </summary>
    public void CopySelection()
    {
        string html;
        // The converted markup, which is the return value, goes in as the first argument, and the
        // CleanHtml text from the out parameter goes in as the second.
        MessageBoxHelper.CopyTextAndHtml(this.GetSelectedText(out html), html);
    }

    /// <summary>
    /// 复制全部内容到剪切板
    /// </summary>
    public void CopyBody()
    {
        string html;
        MessageBoxHelper.CopyTextAndHtml(this.GetBodyText(out html), html);
    }

    /// <summary>
    /// Save the content to a local file
    /// </summary>
    private void _backup()
    {
        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        int length;
        // The default name is the current time in a fixed format with every '/', ':' and space
        // removed; for example "ab/c:d e" gives "abcde". If every character is removed, loName
        // stays null and the name is the prefix alone.
        string name = DateTime.Now.ToString(StringTable.ays(1503817842));
        string loName = null;
        for (length = 0; length < name.Length; length++)
        {
            char tmp = name[length];
            if (tmp != '/' &&
                tmp != ':' && tmp != ' ')
            {
                loName = loName + tmp;
            }
        }
        saveFileDialog1.Filter = StringTable.ays(1503875737);
        saveFileDialog1.Title = StringTable.ays(1503819473);
        saveFileDialog1.FileName = StringTable.ays(1503875834) + loName;
        saveFileDialog1.FilterIndex = 0;
        FormHelper.Prepare(this);
        bool modify = saveFileDialog1.ShowDialog(this) == DialogResult.OK;
        bool hasError;
        if (modify)
        {
            string fileExtension = Path.GetExtension(saveFileDialog1.FileName);
            string loFailName = Path.GetFileName(saveFileDialog1.FileName);
            // A file is written only when the chosen extension equals the fixed value; an empty or
            // different extension ends the method silently.
            if (!(fileExtension == string.Empty))
            {
                if (fileExtension == StringTable.ays(1503807135))
                {
                    ResetState();
                    string fileName = saveFileDialog1.FileName;
                    // The whole body goes through the same CleanForExport cleanup used for the
                    // clipboard before it is converted and saved.
                    string htmlString = CleanForExport(Document.Body.InnerHtml);
                    try
                    {
                        HtmlToWordConverter tg = new HtmlToWordConverter();
                        tg.ConvertHtmlToDocx(htmlString, fileName);
                        // The answer from ConfirmOkCancel decides whether the newly written file
                        // is then opened with StartProcess.
                        hasError = ShellExtensions.ConfirmOkCancel(loFailName + StringTable.ays(1503875831));
                        if (hasError)
                        {
                            ShellExtensions.StartProcess(fileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed conversion or write produces two messages: first the exception,
                        // then a fixed text.
                        ShellExtensions.ShowInfoMessage(ex);
                        ShellExtensions.ShowInfoMessage(StringTable.ays(1503875882));
                    }
                }
            }
        }
    }

    public void CopyNextSiblingText()
    {
        if (this.markedElement != null && this.markedElement.NextSibling != null)
        {
            // The next sibling's OuterText is sent with the same fixed string on both sides;
            // nothing is sent when the marked element has no next sibling.
            ShellExtensions.InvokeOnUiAction(StringTable.ays(1503826111) + this.markedElement.NextSibling.OuterText + StringTable.ays(1503826111));
        }
    }

    public void CopyClickedValue()
    {
        // markedElement is set only in OnElementClicked, so these copy methods do nothing until a marked
        // element has been clicked.
        if (this.markedElement != null)
        {
            ShellExtensions.InvokeOnUiAction(markedElement.GetAttribute(StringTable.ays(1503875744)));
        }
    }

    public void CopyClickedReference()
    {
        if (this.markedElement != null)
        {
            string value = markedElement.GetAttribute(StringTable.ays(1503875744));
            // Sends the same attribute value that CopyClickedValue sends, but with a fixed prefix
            // in front.
            string ukText = StringTable.ays(1503875899) + value;
            ShellExtensions.InvokeOnUiAction(ukText);
        }
    }

    public static void CopyToClipboard(object obj)
    {
        try
        {
            // The object is first stored under a named clipboard format; if that throws, DoEvents
            // pumps pending messages and the object's string form is stored instead. A failure in
            // that second attempt is not caught.
            Clipboard.SetData(StringTable.ays(1503875865), obj);
        }
        catch
        {
            Application.DoEvents();
            Clipboard.SetDataObject(obj.ToString());
        }
    }

    public void ResetState()
    {
    }

    public int GetElementLeft(HtmlElement e)
    {
        // Adds the left offsets of the element and every offset parent above it to get a
        // document-relative position; for example offsets 10, 20 and 5 give 35.
        int x = e.OffsetRectangle.Left;
        for (HtmlElement eElement = e.OffsetParent; eElement != null; eElement = eElement.OffsetParent)
            x += eElement.OffsetRectangle.Left;
        return x;
    }

    public int GetElementTop(HtmlElement e)
    {
        // Same sum as GetElementLeft, using top offsets.
        int y = e.OffsetRectangle.Top;
        for (HtmlElement eElement = e.OffsetParent; eElement != null; eElement = eElement.OffsetParent)
            y += eElement.OffsetRectangle.Top;
        return y;
    }

    public void OnElementClicked(object sender, HtmlElementEventArgs e)
    {
        ResetState();
        // The point comes from the current mouse position, converted to client coordinates, rather
        // than from the event arguments.
        Point cp = PointToClient(Control.MousePosition);
        HtmlElement htmlElement = Document.GetElementFromPoint(cp);
        // The root element, which has no Parent, is never tested, and the first matching ancestor
        // reached from the click target wins.
        while (htmlElement.Parent != null)
        {
            if (htmlElement.GetAttribute(StringTable.ays(1503875862)).ToLower() == StringTable.ays(1503825061).ToLower())
            {
                this.markedElement = htmlElement;
                HtmlElementCollection elements = Document.GetElementsByTagName(StringTable.ays(1503844677));
                for (int i = 0; i < elements.Count; i++)
                {
                    if (elements[i].GetAttribute(StringTable.ays(1503875942)).ToLower() == StringTable.ays(1503875967).ToLower())
                    {
                        int left = GetElementLeft(htmlElement);
                        int top = GetElementTop(htmlElement);
                        int width = htmlElement.OffsetRectangle.Width;
                        int height = htmlElement.OffsetRectangle.Height;
                        // The format receives top, left, width and height in that order, which
                        // places the first matching overlay element over the marked element.
                        elements[i].Style = string.Format(StringTable.ays(1503875904), top, left,
                            width, height);
                        break;
                    }
                }

                break;
            }

            htmlElement = htmlElement.Parent;
        }
    }
}

public static class PolylineExtensions
{
    /// <summary>
    /// Links each point to the CurvePoint added before it, with the first point linked to null, and
    /// then lets the CurvePoint objects draw themselves; a null Graphics, pen or array, or an empty
    /// array, draws nothing.
    /// </summary>
    public static void DrawPolyline(this Graphics g, Pen pen, PointF[] points)
    {
        if (g != null)
        {
            if (!(pen == null || points == null || points.Length == 0))
            {
                var bezierSpline = new List<CurvePoint>();
                CurvePoint xyPoint = null;
                CurvePoint prev = null;
                for (int i = 0; i < points.Length; i++)
                {
                    PointF vec = points[i];
                    // bezierSpline is never null here, so this branch runs only for the first
                    // point, which gets no predecessor.
                    if (bezierSpline == null || bezierSpline.Count == 0)
                    {
                        xyPoint = new CurvePoint();
                        xyPoint.Link((CurvePoint)null, vec);
                        bezierSpline.Add(xyPoint);
                    }
                    else
                    {
                        xyPoint = new CurvePoint();
                        // Each new point is linked to the last one added, so the chain follows the
                        // order of the input array.
                        prev = bezierSpline[bezierSpline.Count - 1];
                        xyPoint.Link(prev, vec);
                        bezierSpline.Add(xyPoint);
                    }
                }

                CurvePoint bezier = null;
                for (int i = 0; i < bezierSpline.Count; i++)
                {
                    bezier = bezierSpline[i];
                    // Points for which IsFirst() is true are skipped, and all the others draw
                    // themselves.
                    if (bezier.IsFirst())
                    {
                    }
                    else
                    {
                        bezier.Draw(g, pen);
                    }
                }
            }
        }
    }
}

