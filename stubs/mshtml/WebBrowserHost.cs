// Stand-in for the MSHTML renderer behind the editor's WebBrowser, which Mono lacks (its
// WebBrowser never loads a document). Navigate builds a fresh empty document (the stand-in has no
// loader, so every address gives an empty page) and raises DocumentCompleted from the message
// loop, as the renderer does; Document hands out that document.

using System;
using System.Windows.Forms;
using mshtml;

public class WebBrowserHost : WebBrowser
{
    private DocumentHandle document;
    private HtmlEditorControl.HtmlDocument documentWrapper;
    private Uri url;

    public new void Navigate(string urlString)
    {
        Uri address = new Uri(urlString);
        WebBrowserNavigatingEventArgs navigating = new WebBrowserNavigatingEventArgs(address, string.Empty);
        OnNavigating(navigating);
        if (navigating.Cancel)
        {
            return;
        }
        url = address;
        document = new DocumentHandle();
        documentWrapper = new HtmlEditorControl.HtmlDocument(document);
        if (!IsHandleCreated)
        {
            CreateHandle();
        }
        BeginInvoke(new MethodInvoker(delegate
        {
            // As Windows Forms does for a posted call, a handler's exception goes to the thread
            // exception handler (Mono would drop it).
            try
            {
                OnDocumentCompleted(new WebBrowserDocumentCompletedEventArgs(address));
            }
            catch (Exception ex)
            {
                Application.OnThreadException(ex);
            }
        }));
    }

    public new Uri Url
    {
        get { return url; }
        // Setting Url only stores the address and loads nothing, unlike WebBrowser, whose Url
        // setter navigates.
        set { url = value; }
    }

    public new HtmlEditorControl.HtmlDocument Document
    {
        get { return documentWrapper; }
    }
}
