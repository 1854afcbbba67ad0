using System;
using mshtml;

/// <summary>
/// Calls back after every change to the browser's document. It registers a change sink on the
/// document's markup container; Stop removes it again, so changes made while stopped are not
/// reported.
/// </summary>
public sealed class DocumentWatcher : IChangeSink
{
    private readonly WebBrowserHost browser;
    private IMarkupContainer2 container;
    private uint cookie;
    private Action callback;

    public DocumentWatcher(WebBrowserHost browser)
    {
        this.browser = browser;
    }

    public void SetCallback(Action action)
    {
        callback = action;
    }

    public void Start()
    {
        // The document is read on every start, since each navigation replaces it.
        Stop();
        container = browser.Document == null ? null : browser.Document.DomDocument as IMarkupContainer2;
        if (container != null)
        {
            // The cookie is kept so Stop can unregister this sink. A document without a markup
            // container is not watched.
            container.RegisterForDirtyRange(this, out cookie);
        }
    }

    public void Stop()
    {
        if (container != null)
        {
            container.UnRegisterForDirtyRange(cookie);
            // Clearing container makes a repeated Stop do nothing, which lets Start always call
            // Stop first.
            container = null;
        }
    }

    /// <summary>
    /// Runs for each reported change. With no callback set, the change is dropped.
    /// </summary>
    public void Notify()
    {
        if (callback != null)
        {
            callback();
        }
    }
}
