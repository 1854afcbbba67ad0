/*
 * Turns a hosted browser's MSHTML document into an HTML editor, and offers formatting, find and
 * replace, clipboard, table, width-conversion, undo and export operations on it. The constructor
 * loads a start page through NavigateAndWait. That wait ends only after OnDocumentCompleted has
 * cached the DOM document and body and cleared the navigation flags, and most other members read
 * those cached fields. Editing commands go through ExecuteCommand, which targets the selected text
 * range or else the whole document, and wraps failures in BusinessException. A DocumentWatcher
 * callback rehooks element handlers, pushes markup snapshots onto the undo history and refreshes
 * the count shown in the main form.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using mshtml;
using WinHtmlEditor;
using WinHtmlEditor.Table;

[Docking(DockingBehavior.Ask)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
[ComVisible(true)]
[ToolboxBitmap(typeof(HtmlEditorControl), "Resources.HTML.bmp")]
public sealed partial class HtmlEditorControl : UserControl
{
    /// <summary>
    /// Holds Missing.Value and is passed by reference as both the input and the output argument of
    /// the command-target Exec call in OnDocumentCompleted.
    /// </summary>
    private object missing;
    /// <summary>
    /// Starts false. SetReadOnly copies it into the body's contentEditable value, the toolbar's
    /// Enabled state and the browser's own context menu switch.
    /// </summary>
    private bool readOnly;
    /// <summary>
    /// Font last applied through SetBodyFont or read back by ApplyBodyStyle. A null-like value
    /// passed to SetBodyFont is replaced with defaultFont.
    /// </summary>
    private HtmlFontProperty bodyFont;
    /// <summary>
    /// Body colors that ApplyBodyStyle reads back from the body. Each falls back to its default
    /// field when the body attribute counts as empty.
    /// </summary>
    private Color backColor;
    private Color foreColor;
    /// <summary>
    /// Fixed to InPlace in the constructor. OnBrowserNavigating reads it to choose between loading
    /// an outside page here and handing it to a new window.
    /// </summary>
    private readonly NavigationPolicy navigationPolicy;
    /// <summary>
    /// SetViewMode writes its enum name into the body's scroll value.
    /// </summary>
    private ViewMode viewMode;
    /// <summary>
    /// Set true at the end of ApplyBodyStyle, which means after a successful LoadHtmlDocument.
    /// </summary>
    private bool contentLoaded;
    /// <summary>
    /// These three defaults are the reference values: ApplyBodyStyle falls back to them,
    /// SetBodyFont compares against defaultFont to decide between clearing and writing style
    /// members, and IsFontChanged reports any difference.
    /// </summary>
    private readonly Color defaultBackColor;
    private readonly Color defaultForeColor;
    private readonly HtmlFontProperty defaultFont;
    /// <summary>
    /// Caches that are refreshed together from the body whenever its text or markup is read or
    /// written. Both start empty.
    /// </summary>
    private string bodyText;
    private string bodyHtml;
    /// <summary>
    /// Each visibility flag is mirrored onto its control by the matching setter.
    /// </summary>
    private bool toolbarVisible;
    private bool statusBarVisible;
    private bool browserVisible;
    /// <summary>
    /// Two views of one DOM document, both assigned in OnDocumentCompleted. They stay null until
    /// the first load completes, so the members that use them must not run before that.
    /// </summary>
    private DocumentHandle domDocument;
    private IHtmlDocument htmlDocument;
    /// <summary>
    /// True when the Exec call in OnDocumentCompleted returned a nonzero result or threw.
    /// RemoveReadOnlyClasses does its work only in that case.
    /// </summary>
    private volatile bool execFailed;
    /// <summary>
    /// Set before each synchronous navigation and cleared in OnDocumentCompleted. It is volatile so
    /// the wait loop in NavigateAndWait rereads it on every pass.
    /// </summary>
    private volatile bool navigating;
    /// <summary>
    /// Marks a load that this control started. OnBrowserNavigating lets such a load through and
    /// keeps the script bridge, and OnDocumentCompleted clears the flag.
    /// </summary>
    private volatile bool internalNavigation;
    /// <summary>
    /// Body element of the current document. It is reassigned in OnDocumentCompleted and again
    /// after LoadHtmlDocument swaps the body node, and most getters and setters read and write
    /// through it.
    /// </summary>
    private EditorCore body;
    private readonly TableHelp tableHelper;
    private string documentUrl;
    private bool option;
    /// <summary>
    /// Text range from the last Find or Replace. Replace pastes over this range, not over the
    /// current selection.
    /// </summary>
    private IHTMLTxtRange searchRange;
    public FindReplaceDialog findReplaceDialog;
    private DocumentWatcher documentWatcher;
    private SaveFileDialog saveFileDialog;
    /// <summary>
    /// Prefix for the find dialog's title. It stays null until SetCaption is called.
    /// </summary>
    private string caption;
    private ToolStripContainer toolStripContainer;
    private ToolStrip toolStrip;
    private ToolStripButton findButton;
    private DSkin.Controls.DSkinContextMenuStrip contextMenu;
    private ToolStripMenuItem cutMenuItem;
    private ToolStripMenuItem pasteMenuItem;
    private ToolStripButton undoButton;
    private ToolStripButton redoButton;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel statusLabel;
    private ToolStripMenuItem copyMenuItem;
    private ToolStripMenuItem copyAllMenuItem;
    private ToolStripMenuItem saveTableMenuItem;
    private ToolStripMenuItem searchMenuItem;
    private ToolStripMenuItem selectAllMenuItem;
    private ToolStripMenuItem moreMenuItem;
    private ToolStripMenuItem readAloudMenuItem;
    private ToolStripMenuItem convertTextMenuItem;
    private ToolStripMenuItem stopReadingMenuItem;
    private ToolStripMenuItem tableMenuItem;
    private ToolStripMenuItem deleteTableMenuItem;
    private ToolStripMenuItem deleteRowsMenuItem;
    private ToolStripMenuItem deleteColumnsMenuItem;
    private ToolStripMenuItem mergeCellsMenuItem;
    private ToolStripMenuItem unmergeCellsMenuItem;
    private ToolStripMenuItem insertRowBeforeMenuItem;
    private ToolStripMenuItem insertRowAfterMenuItem;
    private ToolStripMenuItem insertColumnBeforeMenuItem;
    private ToolStripMenuItem insertColumnAfterMenuItem;
    private ToolStripMenuItem copyCleanTextMenuItem;
    private ToolStripMenuItem threeLineTableMenuItem;
    public WebBrowserHost browser = new WebBrowserHost();
    /// <summary>
    /// Markup snapshots, pushed on each detected change and before the three-line table command.
    /// Undo and Redo load the current snapshot back through SetBodyHtml.
    /// </summary>
    private UndoHistory undoHistory = new UndoHistory();
    public string blankUrl = StringTable.Get(1503864756);
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Label given to the style sheet that the constructor creates.
    /// </summary>
    public static string defaultTitle = StringTable.Get(1503864932);

    /// <summary>
    /// When nothing subscribes, RaiseErrorReported shows a message box instead of raising this
    /// event.
    /// </summary>
    public event ErrorReportedHandler ErrorReported;

    /// <summary>
    /// Raised only for navigations the control did not start. A handler that marks the args handled
    /// cancels the load.
    /// </summary>
    public event UrlNavigatingHandler UrlNavigating;

    /// <summary>
    /// Raised through UpdateState after formatting commands and on mouse-over, so a host can
    /// refresh its button states.
    /// </summary>
    public event EventHandler<ValidatingEventArgs> StateValidating;

    public event ContentChangedHandler ContentChanged;

    /// <summary>
    /// Raised after each detected document change and after the three-line table command, always
    /// with a null sender.
    /// </summary>
    public event SelectionChangedHandler SelectionChanged;

    /// <summary>
    /// Construction order matters: the designer controls must exist before the browser is placed,
    /// and the browser handlers must be attached before NavigateAndWait. The document-dependent
    /// setup runs only after that wait returns.
    /// </summary>
    public HtmlEditorControl()
    {
        InitializeComponent();
        browser.ContextMenuStrip = contextMenu;
        browser.Dock = DockStyle.Fill;
        browser.Location = new Point(0, 0);
        browser.MinimumSize = new Size(20, 20);
        browser.Name = StringTable.Get(1503864842);
        browser.Size = new Size(577, 424);
        browser.TabIndex = 0;
        browser.Url = new Uri(StringTable.Get(1503864835), UriKind.Absolute);
        // DocumentCompleted is what ends NavigateAndWait's loop and fills the DOM fields. It must
        // be attached before the call below, or that call would wait forever.
        browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
        browser.Navigating += new WebBrowserNavigatingEventHandler(OnBrowserNavigating);
        toolStripContainer.ContentPanel.Controls.Add(browser);
        missing = System.Reflection.Missing.Value;
        defaultBackColor = Color.White;
        defaultForeColor = Color.Black;
        defaultFont = new HtmlFontProperty(this.Font);
        navigationPolicy = NavigationPolicy.InPlace;
        viewMode = ViewMode.Auto;
        contentLoaded = false;
        toolbarVisible = false;
        statusBarVisible = false;
        browserVisible = true;
        bodyText = string.Empty;
        bodyHtml = string.Empty;
        backColor = defaultBackColor;
        foreColor = defaultForeColor;
        bodyFont = defaultFont;
        // Blocks while pumping messages until the start page has completed. body and htmlDocument
        // are valid only after this, and every call below depends on them.
        NavigateAndWait(StringTable.Get(1503864850));
        // Pushes the initial read-only state and view mode onto the freshly loaded body.
        SetReadOnly(readOnly);
        SetViewMode(viewMode);
        // The watcher is started and then given OnDocumentChanged as its callback.
        documentWatcher = new DocumentWatcher(browser);
        documentWatcher.Start();
        documentWatcher.SetCallback(new Action(OnDocumentChanged));
        tableHelper = new TableHelp(browser);
        tableHelper.EnabledCellMerge = true;
        // Exposes this control to page script. OnBrowserNavigating clears this for outside pages
        // and restores it for the control's own loads.
        browser.ObjectForScripting = this;
        findReplaceDialog = new FindReplaceDialog(this);
        findReplaceDialog.Text = string.Concat(GetCaption(), StringTable.Get(1503800748));
        // Adds a style sheet with no source address and labels it with defaultTitle.
        ILabelHolder styleSheet = htmlDocument.CreateStyleSheet(string.Empty, 0);
        styleSheet.Label = defaultTitle;
    }

    /// <summary>
    /// Raises ContentChanged with a null sender and empty args, and does nothing when there are no
    /// subscribers.
    /// </summary>
    public void RaiseContentChanged()
    {
        bool flag = ContentChanged != null;
        if (flag)
        {
            ContentChanged(null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Climbs parentElement from the body up to the topmost element and returns that element's
    /// outer markup. Unlike GetBodyHtml, the result includes content outside the body.
    /// </summary>
    public string GetRootOuterHtml()
    {
        HtmlDocument document = browser.Document;
        IHtmlDocument dom = (IHtmlDocument)document.DomDocument;
        IHTMLElement element = dom.Body;
        while (element.parentElement != null)
        {
            element = element.parentElement;
        }
        return element.outerHTML;
    }

    /// <summary>
    /// Attaches handlers to elements of three tag names, which come from the string table. Two
    /// collections get select-on-double-click; the third gets link opening on double-click plus
    /// cursor switching on hover. Each handler is removed before it is added, so the repeated calls
    /// from OnDocumentChanged leave one subscription per element.
    /// </summary>
    private void HookFormElements()
    {
        HtmlElementCollection linkElements = browser.Document.GetElementsByTagName(StringTable.Get(1503886741));
        HtmlElementCollection textElements = browser.Document.GetElementsByTagName(StringTable.Get(1503850995));
        HtmlElementCollection otherTextElements = browser.Document.GetElementsByTagName(StringTable.Get(1503831975));
        for (int i = 0; i < otherTextElements.Count; i++)
        {
            HtmlElement htmlElement = otherTextElements[i];
            htmlElement.DoubleClick -= new HtmlElementEventHandler(OnElementDoubleClick);
            htmlElement.DoubleClick += new HtmlElementEventHandler(OnElementDoubleClick);
        }
        for (int j = 0; j < textElements.Count; j++)
        {
            HtmlElement htmlElement2 = textElements[j];
            htmlElement2.DoubleClick -= new HtmlElementEventHandler(OnElementDoubleClick);
            htmlElement2.DoubleClick += new HtmlElementEventHandler(OnElementDoubleClick);
        }
        for (int k = 0; k < linkElements.Count; k++)
        {
            HtmlElement htmlElement3 = linkElements[k];
            htmlElement3.DoubleClick -= new HtmlElementEventHandler(OnLinkDoubleClick);
            htmlElement3.DoubleClick += new HtmlElementEventHandler(OnLinkDoubleClick);
            htmlElement3.MouseEnter -= new HtmlElementEventHandler(OnInputMouseEnter);
            htmlElement3.MouseEnter += new HtmlElementEventHandler(OnInputMouseEnter);
            htmlElement3.MouseLeave -= new HtmlElementEventHandler(OnInputMouseLeave);
            htmlElement3.MouseLeave += new HtmlElementEventHandler(OnInputMouseLeave);
        }
    }

    /// <summary>
    /// Late-bound member read, like ((dynamic)target).name, with the member name supplied at run
    /// time. A new call site is built on each call.
    /// </summary>
    private static object GetDynamicMember(object target, string name)
    {
        CallSite<Func<CallSite, object, object>> site = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, name, typeof(HtmlEditorControl), new CSharpArgumentInfo[]
        {
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
        }));
        return site.Target(site, target);
    }

    /// <summary>
    /// Late-bound call of a method with no arguments, with the name chosen at run time.
    /// </summary>
    private static object InvokeDynamicMember(object target, string name)
    {
        CallSite<Func<CallSite, object, object>> site = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.None, name, null, typeof(HtmlEditorControl), new CSharpArgumentInfo[]
        {
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
        }));
        return site.Target(site, target);
    }

    /// <summary>
    /// Same late-bound call with one int argument, which is bound with its compile-time type as a
    /// constant.
    /// </summary>
    private static object InvokeDynamicMember(object target, string name, int argument)
    {
        CallSite<Func<CallSite, object, int, object>> site = CallSite<Func<CallSite, object, int, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.None, name, null, typeof(HtmlEditorControl), new CSharpArgumentInfo[]
        {
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
        }));
        return site.Target(site, target, argument);
    }

    /// <summary>
    /// Late-bound call of a static method on type. The argument's run-time type drives overload
    /// resolution, so the result's type is only known at run time.
    /// </summary>
    private static object InvokeDynamicStatic(Type type, string name, object argument)
    {
        CallSite<Func<CallSite, Type, object, object>> site = CallSite<Func<CallSite, Type, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.None, name, null, typeof(HtmlEditorControl), new CSharpArgumentInfo[]
        {
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
        }));
        return site.Target(site, type, argument);
    }

    /// <summary>
    /// Walks, by late binding, from style sheet 0 to its rules collection, then to rule 0 and that
    /// rule's style object. The body setters and the hover handlers all write into this one rule's
    /// style, so they affect every element that the rule matches, not one element's inline style.
    /// </summary>
    private IHTMLRuleStyle GetFirstRuleStyle()
    {
        // Boxed because Item takes its index by reference.
        object index = 0;
        object sheet = htmlDocument.StyleSheets.Item(ref index);
        object rules = GetDynamicMember(sheet, StringTable.Get(1503875725));
        object rule = InvokeDynamicMember(rules, StringTable.Get(1503875762), 0);
        return (dynamic)GetDynamicMember(rule, StringTable.Get(1503794142));
    }

    /// <summary>
    /// Each of the five setters here writes one CSS property of the first rule, as a CSS string
    /// such as "12pt" for a size or "center" for alignment.
    /// </summary>
    public void SetBodyFontFamily(string fontFamily)
    {
        IHTMLRuleStyle style = GetFirstRuleStyle();
        style.fontFamily = fontFamily;
    }

    public void SetBodyFontSize(string fontSize)
    {
        IHTMLRuleStyle style = GetFirstRuleStyle();
        style.fontSize = fontSize;
    }

    public void SetBodyColor(string color)
    {
        IHTMLRuleStyle style = GetFirstRuleStyle();
        style.color = color;
    }

    public void SetBodyTextIndent(string textIndent)
    {
        IHTMLRuleStyle style = GetFirstRuleStyle();
        style.textIndent = textIndent;
    }

    public void SetBodyTextAlign(string textAlign)
    {
        IHTMLRuleStyle style = GetFirstRuleStyle();
        style.textAlign = textAlign;
    }

    /// <summary>
    /// Switches the first rule's cursor back only when it holds the value that OnInputMouseEnter
    /// sets. Any other cursor value is left alone.
    /// </summary>
    private void OnInputMouseLeave(object sender, HtmlElementEventArgs e)
    {
        IHTMLRuleStyle style = GetFirstRuleStyle();
        if (style.cursor == StringTable.Get(1503865317))
        {
            style.cursor = StringTable.Get(1503826006);
        }
    }

    /// <summary>
    /// The reverse switch of OnInputMouseLeave. It fires only when the cursor currently holds the
    /// first value.
    /// </summary>
    private void OnInputMouseEnter(object sender, HtmlElementEventArgs e)
    {
        IHTMLRuleStyle style = GetFirstRuleStyle();
        if (style.cursor == StringTable.Get(1503826006))
        {
            style.cursor = StringTable.Get(1503865317);
        }
    }

    /// <summary>
    /// Selects the whole text content of the double-clicked element: a text range is created over
    /// the body and moved onto that element.
    /// </summary>
    private void OnElementDoubleClick(object sender, HtmlElementEventArgs e)
    {
        ITextRangeSource source = (ITextRangeSource)(object)htmlDocument.Body;
        IHTMLElement element = ((HtmlElement)sender).DomElement as IHTMLElement;
        IHTMLTxtRange range = source.CreateTextRange();
        range.moveToElementText(element);
        range.select();
    }

    /// <summary>
    /// Selects the element's text the same way, then reads an attribute named in the string table
    /// to decide whether to open it.
    /// </summary>
    private void OnLinkDoubleClick(object sender, HtmlElementEventArgs e)
    {
        ITextRangeSource source = (ITextRangeSource)(object)htmlDocument.Body;
        IHTMLElement element = ((HtmlElement)sender).DomElement as IHTMLElement;
        IHTMLTxtRange range = source.CreateTextRange();
        range.moveToElementText(element);
        range.select();
        string href = ((HtmlElement)sender).GetAttribute(StringTable.Get(1503865331));
        Uri uri;
        // Only absolute http and https addresses are opened. A relative, unparsable or null value,
        // or another scheme, just leaves the text selected.
        bool isWebLink = Uri.TryCreate(href, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        if (isWebLink)
        {
            // Process.Start with a URL passes it to the shell, which opens the system's default
            // handler for that scheme.
            System.Diagnostics.Process.Start(uri.AbsoluteUri);
        }
    }

    /// <summary>
    /// Watcher callback. The watcher is stopped while element handlers are rehooked, a snapshot is
    /// taken and the count is refreshed, and it is restarted before SelectionChanged is raised.
    /// </summary>
    private void OnDocumentChanged()
    {
        documentWatcher.Stop();
        HookFormElements();
        // No snapshot is pushed while the body text equals one string-table value.
        if (GetBodyText() != StringTable.Get(1503789734))
        {
            // GetBodyHtml also clears the table cell selection and refreshes both caches.
            undoHistory.Push(GetBodyHtml());
        }
        UpdateWordCount();
        documentWatcher.Start();
        RaiseSelectionChanged();
    }

    public void RaiseSelectionChanged()
    {
        bool flag = SelectionChanged != null;
        if (flag)
        {
            SelectionChanged(null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Synchronous navigation. It sets both flags, starts the load, then pumps the message queue
    /// until OnDocumentCompleted clears navigating. There is no time limit. DoEvents lets other UI
    /// events, including user input, run while the caller waits here.
    /// </summary>
    private void NavigateAndWait(string url)
    {
        // Must be set before Navigate, so that OnBrowserNavigating treats this load as the
        // control's own.
        internalNavigation = true;
        navigating = true;
        browser.Navigate(url);
        while (navigating)
        {
            Application.DoEvents();
            // Sleep(0) gives up the rest of the time slice to any other ready thread between
            // pumps.
            Thread.Sleep(0);
        }
    }

    /// <summary>
    /// Clears the table helper's cell selection before reading the markup. Every caller that
    /// snapshots, cleans or exports through this method therefore drops that selection as well.
    /// </summary>
    public string GetBodyHtml()
    {
        tableHelper.clearCellSelection();
        bodyText = ((EditorCoreAccess)body).InnerText;
        bodyHtml = ((EditorCoreAccess)body).InnerHtml;
        return bodyHtml;
    }

    /// <summary>
    /// Replaces the body's markup in place, without navigating, and clears the stored document URL.
    /// A null value becomes empty. Any failure is rethrown as a BusinessException that carries the
    /// original exception.
    /// </summary>
    public void SetBodyHtml(string value)
    {
        try
        {
            SetDocumentUrl(string.Empty);
            if (GeneralUtil.IsNull(value))
            {
                value = string.Empty;
            }
            ((EditorCoreAccess)body).InnerHtml = value;
            bodyText = ((EditorCoreAccess)body).InnerText;
            bodyHtml = ((EditorCoreAccess)body).InnerHtml;
            // Runs after the new markup is in place, so it sees the new elements.
            RemoveReadOnlyClasses();
        }
        catch (Exception ex)
        {
            throw new BusinessException(StringTable.Get(1503865294), StringTable.Get(1503865403), ex);
        }
    }

    /// <summary>
    /// Does nothing unless execFailed is set. Otherwise, for each element of one tag name whose
    /// class name matches a string-table pattern, it removes that text from the class. A failure on
    /// one element is ignored so the rest are still processed.
    /// </summary>
    private void RemoveReadOnlyClasses()
    {
        if (execFailed)
        {
            IHTMLElementCollection elements = ((EditorCoreAccess)body).GetElementsByTagName(StringTable.Get(1503816728));
            foreach (IHTMLElement element in elements)
            {
                try
                {
                    IClassElement classElement = (IClassElement)(object)element;
                    string className = classElement.ClassName;
                    bool flag = !GeneralUtil.IsNull(className) && Regex.IsMatch(className, StringTable.Get(1503864850), RegexOptions.IgnoreCase);
                    if (flag)
                    {
                        classElement.ClassName = className.Replace(StringTable.Get(1503864850), string.Empty);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// Refreshes both caches and returns the text. Unlike GetBodyHtml, it leaves the table cell
    /// selection alone.
    /// </summary>
    public string GetBodyText()
    {
        bodyText = ((EditorCoreAccess)body).InnerText;
        bodyHtml = ((EditorCoreAccess)body).InnerHtml;
        return bodyText;
    }

    /// <summary>
    /// Assigning innerText stores the value as literal text: markup characters are shown rather
    /// than parsed, which is what lets ShowSource display source. Failures are wrapped in
    /// BusinessException, as in SetBodyHtml.
    /// </summary>
    public void SetBodyText(string value)
    {
        try
        {
            SetDocumentUrl(string.Empty);
            if (GeneralUtil.IsNull(value))
            {
                value = string.Empty;
            }
            ((EditorCoreAccess)body).InnerText = value;
            bodyText = ((EditorCoreAccess)body).InnerText;
            bodyHtml = ((EditorCoreAccess)body).InnerHtml;
        }
        catch (Exception ex)
        {
            throw new BusinessException(StringTable.Get(1503865358), StringTable.Get(1503865467), ex);
        }
    }

    /// <summary>
    /// Empty after any content set from a string and for the start page. It holds an address only
    /// after some other page has been loaded.
    /// </summary>
    public string GetDocumentUrl()
    {
        return documentUrl;
    }

    private void SetDocumentUrl(string value)
    {
        documentUrl = value;
    }

    public bool GetOption()
    {
        return option;
    }

    public void SetOption(bool value)
    {
        option = value;
    }

    public bool IsReadOnly()
    {
        return readOnly;
    }

    /// <summary>
    /// bool.ToString yields "True" or "False" for contentEditable. The browser's built-in context
    /// menu is enabled only while read-only, because OnContextMenuShowing shows the custom menu
    /// only when the body is editable.
    /// </summary>
    public void SetReadOnly(bool value)
    {
        readOnly = value;
        ((EditorCoreAccess)body).ContentEditable = (!readOnly).ToString();
        toolStrip.Enabled = !readOnly;
        browser.IsWebBrowserContextMenuEnabled = readOnly;
    }

    /// <summary>
    /// Sets contentEditable to a string-table value before reading the body's outer markup, so the
    /// returned text carries that value instead of the live one. SetReadOnly afterwards restores
    /// the editing state, the toolbar and the menu switch.
    /// </summary>
    public string GetBodyOuterHtml()
    {
        ((EditorCoreAccess)body).ContentEditable = StringTable.Get(1503865422);
        string result = htmlDocument.Body.outerHTML.Trim();
        SetReadOnly(readOnly);
        return result;
    }

    /// <summary>
    /// When a first pattern matches the input, a second pattern's named groups supply a tag text
    /// and the content. Otherwise a default tag from the string table is used with the whole
    /// trimmed input as content. Then the start page is reloaded, its body node is replaced by an
    /// element built from that tag, and the content is written into it.
    /// </summary>
    public void LoadHtmlDocument(string html)
    {
        SetDocumentUrl(string.Empty);
        string bodyTag = string.Empty;
        string content = string.Empty;
        try
        {
            bool flag = Regex.IsMatch(html, StringTable.Get(1503865436), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
            if (flag)
            {
                Regex regex = new Regex(StringTable.Get(1503865509), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.Singleline);
                Match match = regex.Match(html);
                if (match.Success)
                {
                    // Result expands a substitution pattern against the match. ExplicitCapture
                    // leaves only named groups, and those are what the substitutions pick out.
                    bodyTag = match.Result(StringTable.Get(1503865599));
                    content = match.Result(StringTable.Get(1503865565));
                    bodyTag = bodyTag.Trim();
                    content = content.Trim();
                }
            }
            // No match, or an empty captured tag, falls back to the default tag. ClearDocument's
            // empty input ends up here with empty content.
            if (bodyTag == string.Empty)
            {
                bodyTag = StringTable.Get(1503865632);
                content = html.Trim();
            }
            // The synchronous reload resets domDocument, htmlDocument and body through
            // OnDocumentCompleted, so the steps below work on a fresh document.
            NavigateAndWait(StringTable.Get(1503864850));
            RemovableTable oldBody = (RemovableTable)(object)((DocumentAccess)domDocument).Body;
            RemovableTable newBody = (RemovableTable)(object)((DocumentAccess)domDocument).CreateElement(bodyTag);
            oldBody.ReplaceNode(newBody);
            // Re-read after ReplaceNode, because the cached body still refers to the node that was
            // removed.
            body = (EditorCore)(object)((DocumentAccess)domDocument).Body;
            ((EditorCoreAccess)body).InnerHtml = content;
            bodyText = ((EditorCoreAccess)body).InnerText;
            bodyHtml = ((EditorCoreAccess)body).InnerHtml;
            // Reads the colors and font back from the new body, then reapplies read-only state and
            // view mode, which the new element does not carry yet.
            ApplyBodyStyle();
            RemoveReadOnlyClasses();
        }
        catch (Exception ex)
        {
            throw new BusinessException(StringTable.Get(1503865652), StringTable.Get(1503865697), ex);
        }
    }

    /// <summary>
    /// Copies the body's background and text colors and its font settings into the fields. A
    /// GeneralUtil check, named in the string table and called late-bound, decides whether each
    /// color falls back to its default. Otherwise ColorTranslator.FromHtml parses the color,
    /// accepting forms such as "#ff0000" or a color name.
    /// </summary>
    private void ApplyBodyStyle()
    {
        if ((dynamic)InvokeDynamicStatic(typeof(GeneralUtil), StringTable.Get(1503865715), ((EditorCoreAccess)body).BackgroundColor))
        {
            backColor = defaultBackColor;
        }
        else
        {
            // FromHtml throws on text it cannot parse. Called from LoadHtmlDocument, that failure
            // becomes a BusinessException.
            backColor = ColorTranslator.FromHtml((string)(dynamic)((EditorCoreAccess)body).BackgroundColor);
        }
        if ((dynamic)InvokeDynamicStatic(typeof(GeneralUtil), StringTable.Get(1503865678), ((EditorCoreAccess)body).TextColor))
        {
            foreColor = defaultForeColor;
        }
        else
        {
            foreColor = ColorTranslator.FromHtml((string)(dynamic)((EditorCoreAccess)body).TextColor);
        }
        // The font lives in property-bag members: Title holds the family, Tag the size, Subject
        // the boldness and Author the italics. SetBodyFont writes the same members, so the two
        // methods must stay in step. Any member that counts as empty keeps the current font's
        // value for that part.
        IPropertyBag style = ((EditorCoreAccess)body).Style;
        bool flag = !GeneralUtil.IsNull(style);
        if (flag)
        {
            string name = bodyFont.Name;
            HtmlFontSize size = bodyFont.Size;
            bool bold = bodyFont.Bold;
            bool italic = bodyFont.Italic;
            if (!GeneralUtil.IsNull(style.Title))
            {
                name = style.Title;
            }
            if (!(dynamic)InvokeDynamicStatic(typeof(GeneralUtil), StringTable.Get(1503865689), style.Tag))
            {
                // The Tag value's member from the string table is invoked late-bound, and the
                // result is converted by a late-bound HtmlFontConversion call into an
                // HtmlFontSize.
                size = (dynamic)InvokeDynamicStatic(typeof(HtmlFontConversion), StringTable.Get(1503865684), InvokeDynamicMember(style.Tag, StringTable.Get(1503800895)));
            }
            if (!GeneralUtil.IsNull(style.Subject))
            {
                bold = HtmlFontConversion.IsStyleBold(style.Subject);
            }
            if (!GeneralUtil.IsNull(style.Author))
            {
                italic = HtmlFontConversion.IsStyleItalic(style.Author);
            }
            bool isReadOnly = style.IsReadOnly;
            bodyFont = new HtmlFontProperty(name, size, bold, italic, isReadOnly);
            // Writing the merged font back means a font equal to the default clears those style
            // members again.
            SetBodyFont(bodyFont);
        }
        SetReadOnly(readOnly);
        SetViewMode(viewMode);
        SetContentLoaded(true);
    }

    public ViewMode GetViewMode()
    {
        return viewMode;
    }

    /// <summary>
    /// The enum name itself becomes the body's scroll value; Auto, for example, writes "Auto".
    /// </summary>
    public void SetViewMode(ViewMode value)
    {
        viewMode = value;
        ((EditorCoreAccess)body).Scroll = viewMode.ToString();
    }

    public bool IsContentLoaded()
    {
        return contentLoaded;
    }

    public void SetContentLoaded(bool value)
    {
        contentLoaded = value;
    }

    /// <summary>
    /// Reads the DOM freshly from the browser instead of using the cached fields. Either failed
    /// cast makes it return without doing anything, so it can be called before any document exists.
    /// </summary>
    public void SetBodyEnabled(bool value)
    {
        DocumentHandle handle = browser.Document.DomDocument as DocumentHandle;
        bool flag = handle != null;
        if (flag)
        {
            EditorCore core = (object)((DocumentAccess)handle).Body as EditorCore;
            bool flag2 = core != null;
            if (flag2)
            {
                ((EditorCoreAccess)core).Disabled = !value;
            }
        }
    }

    public HtmlFontProperty GetBodyFont()
    {
        return bodyFont;
    }

    /// <summary>
    /// A null-like value is replaced by defaultFont. When the font equals the default, any style
    /// member that is set is blanked. Otherwise the family, a size string and a boldness string are
    /// written. Author, which ApplyBodyStyle reads for italics, is not written here.
    /// </summary>
    public void SetBodyFont(HtmlFontProperty value)
    {
        bodyFont = HtmlFontProperty.IsNotNull(value) ? value : defaultFont;
        IPropertyBag style = ((EditorCoreAccess)body).Style;
        bool flag = !GeneralUtil.IsNull(style);
        if (flag)
        {
            bool flag2 = HtmlFontProperty.IsEqual(bodyFont, defaultFont);
            if (flag2)
            {
                if (!GeneralUtil.IsNull(style.Title))
                {
                    style.Title = string.Empty;
                }
                if (!(dynamic)InvokeDynamicStatic(typeof(GeneralUtil), StringTable.Get(1503865775), style.Tag))
                {
                    style.Tag = string.Empty;
                }
                if (!GeneralUtil.IsNull(style.Subject))
                {
                    style.Subject = string.Empty;
                }
            }
            else
            {
                style.Title = bodyFont.Name;
                style.Tag = HtmlFontConversion.HtmlFontSizeString(bodyFont.Size);
                style.Subject = HtmlFontConversion.HtmlFontBoldString(bodyFont.Bold);
            }
        }
    }

    /// <summary>
    /// True whenever the body font differs from the font the control was built with.
    /// </summary>
    public bool IsFontChanged()
    {
        return HtmlFontProperty.IsNotEqual(bodyFont, defaultFont);
    }

    public void ResetBodyFont()
    {
        SetBodyFont(defaultFont);
    }

    public bool IsToolbarVisible()
    {
        return toolbarVisible;
    }

    public void SetToolbarVisible(bool value)
    {
        toolbarVisible = value;
        toolStrip.Visible = toolbarVisible;
    }

    public bool IsStatusBarVisible()
    {
        return statusBarVisible;
    }

    public void SetStatusBarVisible(bool value)
    {
        statusBarVisible = value;
        statusStrip.Visible = statusBarVisible;
    }

    public bool IsBrowserVisible()
    {
        return browserVisible;
    }

    public void SetBrowserVisible(bool value)
    {
        browserVisible = value;
        browser.Visible = browserVisible;
    }

    public bool AreShortcutsEnabled()
    {
        return browser.WebBrowserShortcutsEnabled;
    }

    public void SetShortcutsEnabled(bool value)
    {
        browser.WebBrowserShortcutsEnabled = value;
    }

    public void ApplySetting(bool value)
    {
    }

    /// <summary>
    /// An empty search text only sets a status message. With a selection whose type is not the
    /// string-table value, the search range collapses to the selection's start and moves its start
    /// forward one unit, so the next search begins just past the previous match's start. Otherwise
    /// the range covers the whole body.
    /// </summary>
    public void Find(string text)
    {
        IHtmlDocument document = (IHtmlDocument)browser.Document.DomDocument;
        bool flag = text == string.Empty;
        if (flag)
        {
            findReplaceDialog.SetStatus(StringTable.Get(1503865786));
        }
        else
        {
            bool flag2 = document.Selection.Status.ToLower() != StringTable.Get(1503875221);
            if (flag2)
            {
                searchRange = (IHTMLTxtRange)document.Selection.GetSource();
                searchRange.collapse(true);
                searchRange.moveStart(StringTable.Get(1503865733), 1);
            }
            else
            {
                ITextRangeSource source = (ITextRangeSource)(object)document.Body;
                searchRange = source.CreateTextRange();
            }
            // findText with count 1 searches forward. Flags 0 asks for neither whole-word nor case
            // matching; ReplaceAll passes 4, which makes its search case-sensitive.
            bool flag3 = searchRange.findText(text, 1, 0);
            if (flag3)
            {
                searchRange.select();
            }
            else
            {
                findReplaceDialog.SetStatus(StringTable.Get(1503865749));
            }
        }
    }

    /// <summary>
    /// replace must hold the search text at index 0 and the replacement markup at index 1. An empty
    /// search text only sets a status message.
    /// </summary>
    public void ReplaceAll(string[] replace)
    {
        HtmlDocument document = browser.Document;
        string strFind = replace[0];
        bool flag = strFind == string.Empty;
        if (flag)
        {
            findReplaceDialog.SetStatus(StringTable.Get(1503865786));
        }
        else
        {
            // The body range comes from invoking a member named in the string table, and the loop
            // searches forward with case matching.
            IHTMLTxtRange range = document.Body.InvokeMember(StringTable.Get(1503865844)) as IHTMLTxtRange;
            int count = 0;
            while (range.findText(strFind, 1, 4))
            {
                try
                {
                    // pasteHTML parses the replacement as markup, so "<b>x</b>" inserts bold text.
                    // A failed paste is not counted, but the range still collapses to its end
                    // before the next search.
                    range.pasteHTML(replace[1]);
                    count++;
                }
                catch
                {
                }
                range.collapse(false);
            }
            // The status reads as the count between two string-table parts; for example, three
            // successful pastes show 3.
            findReplaceDialog.SetStatus(StringTable.Get(1503865818) + count.ToString() + StringTable.Get(1503865895));
        }
    }

    /// <summary>
    /// First, when something is selected, replace[1] is pasted over searchRange, the range of the
    /// previous search, not the current selection. A null searchRange, before any search, throws
    /// inside the try and is ignored. Then the next match is found the same way Find finds it.
    /// </summary>
    public void Replace(string[] replace)
    {
        IHtmlDocument document = (IHtmlDocument)browser.Document.DomDocument;
        bool flag = document.Selection.Status.ToLower() != StringTable.Get(1503875221);
        if (flag)
        {
            try
            {
                searchRange.pasteHTML(replace[1]);
            }
            catch
            {
            }
        }
        string strFind = replace[0];
        bool flag2 = strFind == string.Empty;
        if (flag2)
        {
            findReplaceDialog.SetStatus(StringTable.Get(1503865786));
        }
        else
        {
            bool flag3 = document.Selection.Status.ToLower() != StringTable.Get(1503875221);
            if (flag3)
            {
                searchRange = (IHTMLTxtRange)document.Selection.GetSource();
                searchRange.collapse(true);
                searchRange.moveStart(StringTable.Get(1503865733), 1);
            }
            else
            {
                ITextRangeSource source = (ITextRangeSource)(object)document.Body;
                searchRange = source.CreateTextRange();
            }
            bool flag4 = searchRange.findText(strFind, 1, 0);
            if (flag4)
            {
                searchRange.select();
            }
            else
            {
                findReplaceDialog.SetStatus(StringTable.Get(1503865904));
            }
        }
    }

    /// <summary>
    /// Items.Add returns the new item's index. A button that lands at index 0 of an empty strip
    /// therefore makes this return false, even though it was added.
    /// </summary>
    public bool AddToolbarButton(ToolStripButton value)
    {
        value.DisplayStyle = ToolStripItemDisplayStyle.Image;
        return toolStrip.Items.Add(value) > 0;
    }

    /// <summary>
    /// None of these navigation methods sets internalNavigation. OnBrowserNavigating therefore
    /// treats their loads as outside navigations and raises UrlNavigating for them.
    /// </summary>
    public void NavigateBlank()
    {
        NavigateTo(StringTable.Get(1503864850));
    }

    public void NavigateTo(string url)
    {
        browser.Navigate(url);
    }

    public void NavigateTo(string url, bool openInBrowser)
    {
        bool flag = openInBrowser;
        if (flag)
        {
            // Navigate(url, true) asks for the address to open in a new browser window.
            browser.Navigate(url, true);
        }
        else
        {
            NavigateTo(url);
        }
    }

    public void PasteIntoEditor(string str)
    {
        EditorRegistry.SetActiveEditor(htmlDocument);
        EditorRegistry.PasteHtml(str);
    }

    /// <summary>
    /// Loads the configuration on each call. Its count mode chooses block counting or character
    /// counting. Any other mode, or an empty body, leaves a default text from the string table.
    /// This control's Name decides whether the result goes to the main form's status text or its
    /// info text.
    /// </summary>
    public void UpdateWordCount()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string text = StringTable.Get(1503794150);
        bool flag = !GeneralUtil.IsNull(browser.Document.Body.InnerText);
        if (flag)
        {
            bool flag2 = config.Set.CountModel == StringTable.Get(1503848602);
            if (flag2)
            {
                text = CountBlocks(browser.Document.Body.InnerText);
            }
            else
            {
                bool flag3 = config.Set.CountModel == StringTable.Get(1503848685);
                if (flag3)
                {
                    text = CountCharacters(browser.Document.Body.InnerText);
                }
            }
        }
        bool flag4 = this.Name == StringTable.Get(1503792521);
        if (flag4)
        {
            SharedState.GetMainForm().SetStatusText(text);
        }
        else
        {
            SharedState.GetMainForm().SetInfoText(text);
        }
    }

    /// <summary>
    /// Splits the text on a pattern and adds up the lengths of the pieces, so the separators'
    /// characters are not counted. A 10-character text in which the pattern matches 3 characters in
    /// total gives "7".
    /// </summary>
    private string CountCharacters(string html)
    {
        int num = 0;
        string[] lines = Regex.Split(html, StringTable.Get(1503865885));
        foreach (string line in lines)
        {
            num += line.Length;
        }
        return num.ToString();
    }

    /// <summary>
    /// Adds up the match counts of five string-table patterns; 3 matches of one and 2 of another
    /// give "5". A piece of text matched by two patterns is counted once for each.
    /// </summary>
    public string CountBlocks(string html)
    {
        string pattern1 = StringTable.Get(1503876639);
        string pattern2 = StringTable.Get(1503876731);
        string pattern3 = StringTable.Get(1503876782);
        string pattern4 = StringTable.Get(1503803647);
        int num = 0;
        num = Regex.Matches(html, StringTable.Get(1503876761)).Count + Regex.Matches(html, pattern2).Count + Regex.Matches(html, pattern3).Count + Regex.Matches(html, pattern1).Count + Regex.Matches(html, pattern4).Count;
        return num.ToString();
    }

    /// <summary>
    /// Goes through LoadHtmlDocument with empty input, which reloads the start page and builds an
    /// empty body.
    /// </summary>
    public void ClearDocument()
    {
        LoadHtmlDocument(string.Empty);
    }

    /// <summary>
    /// Runs the document's own undo command. Undo and Redo instead restore snapshots from
    /// undoHistory.
    /// </summary>
    public void UndoCommand()
    {
        ExecuteDocumentCommand(StringTable.Get(1503865878), false, null);
    }

    /// <summary>
    /// When the copy command throws, queued messages are pumped once and the command is retried. A
    /// second failure propagates as a BusinessException.
    /// </summary>
    public void Copy()
    {
        try
        {
            ExecuteDocumentCommand(StringTable.Get(1503865954), false, null);
        }
        catch (Exception)
        {
            Application.DoEvents();
            ExecuteDocumentCommand(StringTable.Get(1503865954), false, null);
        }
    }

    public void Cut()
    {
        ExecuteDocumentCommand(StringTable.Get(1503865981), false, null);
    }

    /// <summary>
    /// Formatted paste through the document command. PastePlainText is the encoded plain-text
    /// alternative.
    /// </summary>
    public void Paste()
    {
        ExecuteDocumentCommand(StringTable.Get(1503865975), false, null);
    }

    public void Delete()
    {
        ExecuteDocumentCommand(StringTable.Get(1503865923), false, null);
    }

    /// <summary>
    /// Steps the history back and reloads the snapshot it reports as current. A null means there is
    /// nothing to restore. SetBodyHtml also clears the stored document URL.
    /// </summary>
    public void Undo()
    {
        undoHistory.Undo();
        string text = undoHistory.GetCurrent();
        bool flag = text != null;
        if (flag)
        {
            SetBodyHtml(text);
        }
    }

    public void Redo()
    {
        undoHistory.Redo();
        string text = undoHistory.GetCurrent();
        bool flag = text != null;
        if (flag)
        {
            SetBodyHtml(text);
        }
    }

    /// <summary>
    /// Focuses the editor, then sends a string-table key sequence through SendKeys. SendWait
    /// returns only after the focused window has processed those keys.
    /// </summary>
    public void SendSelectAll()
    {
        FocusEditor();
        SendKeys.SendWait(StringTable.Get(1503865936));
    }

    public void RemoveSelection()
    {
        ExecuteDocumentCommand(StringTable.Get(1503866025), false, null);
    }

    /// <summary>
    /// The formatting methods below share one pattern: run a string-table command on the selected
    /// text range, or on the document when there is none, then raise StateValidating so the host
    /// can refresh its buttons.
    /// </summary>
    public void JustifyLeft()
    {
        ExecuteCommand(StringTable.Get(1503866044), null);
        UpdateState();
    }

    public void JustifyRight()
    {
        ExecuteCommand(StringTable.Get(1503865984), null);
        UpdateState();
    }

    public void JustifyCenter()
    {
        ExecuteCommand(StringTable.Get(1503866002), null);
        UpdateState();
    }

    public void JustifyFull()
    {
        ExecuteCommand(StringTable.Get(1503866084), null);
        UpdateState();
    }

    public void Indent()
    {
        ExecuteCommand(StringTable.Get(1503866103), null);
        UpdateState();
    }

    public void Outdent()
    {
        ExecuteCommand(StringTable.Get(1503866055), null);
        UpdateState();
    }

    public void OrderedList()
    {
        ExecuteCommand(StringTable.Get(1503866068), null);
        UpdateState();
    }

    public void InsertHorizontalRule()
    {
        ExecuteCommand(StringTable.Get(1503866159), null);
        UpdateState();
    }

    public void InsertLineBreak()
    {
        ExecuteCommand(StringTable.Get(1503866163), null);
    }

    public void UnorderedList()
    {
        ExecuteCommand(StringTable.Get(1503866116), null);
        UpdateState();
    }

    /// <summary>
    /// showUI true lets the document show its own dialog to pick the image.
    /// </summary>
    public void InsertImage()
    {
        ExecuteCommandWithUI(StringTable.Get(1503866129));
    }

    /// <summary>
    /// Reads the markup twice, each time clearing the cell selection, and reloads it after one
    /// string-table regex replacement. An empty body is left as it is.
    /// </summary>
    public void CleanBodyHtml()
    {
        bool flag = !GeneralUtil.IsNullOrEmpty(GetBodyHtml());
        if (flag)
        {
            SetBodyHtml(Regex.Replace(GetBodyHtml(), StringTable.Get(1503866211), StringTable.Get(1503866200), RegexOptions.IgnoreCase | RegexOptions.Multiline));
        }
    }

    /// <summary>
    /// Returns the result of focusing this control. Failures while focusing the browser or body are
    /// swallowed and do not change that result.
    /// </summary>
    public bool FocusEditor()
    {
        bool result = this.Focus();
        try
        {
            browser.Focus();
            bool flag = !GeneralUtil.IsNull(body);
            if (flag)
            {
                ((EditorCoreAccess)body).Focus();
            }
        }
        catch (Exception)
        {
        }
        return result;
    }

    public void RemoveFormat()
    {
        ExecuteCommand(StringTable.Get(1503866199), null);
    }

    public void Unlink()
    {
        ExecuteCommand(StringTable.Get(1503866277), null);
    }

    public void Bold()
    {
        ExecuteCommand(StringTable.Get(1503866290), null);
        UpdateState();
    }

    public void Italic()
    {
        ExecuteCommand(StringTable.Get(1503866268), null);
        UpdateState();
    }

    public void Underline()
    {
        ExecuteCommand(StringTable.Get(1503866340), null);
        UpdateState();
    }

    public void StrikeThrough()
    {
        ExecuteCommand(StringTable.Get(1503866358), null);
        UpdateState();
    }

    public void SelectAll()
    {
        ExecuteDocumentCommand(StringTable.Get(1503866310), false, null);
    }

    public void Unselect()
    {
        ExecuteDocumentCommand(StringTable.Get(1503866326), false, null);
    }

    private void OnFindButtonClick(object sender, EventArgs e)
    {
        ShowFindDialog();
    }

    /// <summary>
    /// Ordinal comparison ignoring case. Two nulls compare equal, and a null never equals a
    /// non-null string.
    /// </summary>
    private bool EqualsIgnoreCase(string first, string second)
    {
        return string.Compare(first, second, StringComparison.OrdinalIgnoreCase) == 0;
    }

    private void OnUndoButtonClick(object sender, EventArgs e)
    {
        Undo();
    }

    private void OnRedoButtonClick(object sender, EventArgs e)
    {
        Redo();
    }

    /// <summary>
    /// Does nothing while the dialog is already visible. Otherwise it centres the dialog over this
    /// control in screen coordinates: a 577 by 471 control and a 300 by 200 dialog give an offset
    /// of (138, 135), because integer division drops the half pixel.
    /// </summary>
    public void ShowFindDialog()
    {
        bool flag = !findReplaceDialog.Visible;
        if (flag)
        {
            findReplaceDialog.Text = GetCaption() + StringTable.Get(1503866405);
            findReplaceDialog.Location = this.PointToScreen(new Point((this.Width - findReplaceDialog.Width) / 2, (this.Height - findReplaceDialog.Height) / 2));
            // Show(this) makes the dialog owned by this control's form without blocking it.
            findReplaceDialog.Show(this);
        }
    }

    /// <summary>
    /// Runs only when the body is editable; otherwise the browser's own menu appears. The three
    /// table items show only while the caret is in a table, and get real captions then. The stop
    /// item shows when this control's lowercased Name contains a string-table value.
    /// </summary>
    private void OnContextMenuShowing(object sender, HtmlElementEventArgs e)
    {
        bool flag = !readOnly;
        if (flag)
        {
            tableMenuItem.Visible = IsInTable();
            copyAllMenuItem.Visible = IsInTable();
            saveTableMenuItem.Visible = IsInTable();
            bool flag2 = IsInTable();
            if (flag2)
            {
                tableMenuItem.Text = StringTable.Get(1503866418);
                copyAllMenuItem.Text = StringTable.Get(1503866369);
                saveTableMenuItem.Text = StringTable.Get(1503866384);
            }
            else
            {
                tableMenuItem.Text = StringTable.Get(1503866467);
                copyAllMenuItem.Text = StringTable.Get(1503866467);
                saveTableMenuItem.Text = StringTable.Get(1503866467);
            }
            bool flag3 = this.Name.ToLower().Contains(StringTable.Get(1503866494));
            if (flag3)
            {
                stopReadingMenuItem.Visible = true;
            }
            else
            {
                stopReadingMenuItem.Visible = false;
            }
            ((ToolStripDropDown)contextMenu).Show(browser, e.MousePosition);
            // Clearing BubbleEvent and ReturnValue suppresses the browser's own menu, so only the
            // custom one appears.
            e.BubbleEvent = false;
            e.ReturnValue = false;
        }
    }

    /// <summary>
    /// Uses a selected control element that casts to IChildrenHost when there is one. Otherwise it
    /// walks up from the parent of the text range's parent element, keeps the last table row seen,
    /// and stops at the first IChildrenHost. Any COM or cast failure sets both outputs to null.
    /// </summary>
    private void GetSelectedTable(out IChildrenHost table, out IHTMLTableRow row)
    {
        row = null;
        IHTMLTxtRange range = GetSelectedTextRange();
        try
        {
            table = GetSelectedControl() as IChildrenHost;
            bool flag = GeneralUtil.IsNull(table) && !GeneralUtil.IsNull(range);
            if (flag)
            {
                IHTMLElement element = range.parentElement();
                while (!GeneralUtil.IsNull(element) && GeneralUtil.IsNull(table))
                {
                    element = element.parentElement;
                    IChildrenHost host = element as IChildrenHost;
                    bool flag2 = !GeneralUtil.IsNull(host);
                    if (flag2)
                    {
                        table = host;
                    }
                    IHTMLTableRow tableRow = element as IHTMLTableRow;
                    bool flag3 = !GeneralUtil.IsNull(tableRow);
                    if (flag3)
                    {
                        row = tableRow;
                    }
                }
            }
        }
        catch (Exception)
        {
            table = null;
            row = null;
        }
    }

    private IChildrenHost GetCurrentTable()
    {
        IChildrenHost result;
        IHTMLTableRow row;
        GetSelectedTable(out result, out row);
        return result;
    }

    private bool IsInTable()
    {
        IChildrenHost table = GetCurrentTable();
        bool flag = GeneralUtil.IsNull(table);
        bool result;
        if (flag)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Attached in OnControlLoad. It refreshes command state only while the body is editable.
    /// </summary>
    private void OnMouseOver(object sender, EventArgs e)
    {
        bool flag = !readOnly;
        if (flag)
        {
            UpdateState();
        }
    }

    /// <summary>
    /// Before the browser's handle exists, no state event is raised.
    /// </summary>
    private void UpdateState()
    {
        bool isHandleCreated = browser.IsHandleCreated;
        if (isHandleCreated)
        {
            RaiseStateValidating();
        }
    }

    private void OnDocumentContextMenu(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Reads the current event from the document's window. KeyCode holds Windows virtual-key codes,
    /// where 65 to 90 are the letters A to Z. With Ctrl held, A, C, H, V, X, Y and Z are mapped to
    /// this control's own select, copy, find, paste, cut, redo and undo.
    /// </summary>
    private void OnKeyDown(object sender, EventArgs e)
    {
        IDocumentNode currentEvent = ((DocumentAccess)domDocument).ParentWindow.Event;
        bool ctrlKey = currentEvent.CtrlKey;
        if (ctrlKey)
        {
            switch (currentEvent.KeyCode)
            {
                case 65:
                    SelectAll();
                    currentEvent.ReturnValue = false;
                    return;
                case 67:
                    CopyWithFormatting();
                    currentEvent.ReturnValue = false;
                    return;
                case 72:
                    ShowFindDialog();
                    currentEvent.ReturnValue = false;
                    return;
                case 86:
                    PastePlainText();
                    currentEvent.ReturnValue = false;
                    return;
                case 88:
                    CutPlainText();
                    currentEvent.ReturnValue = false;
                    return;
                case 89:
                    Redo();
                    currentEvent.ReturnValue = false;
                    return;
                case 90:
                    Undo();
                    currentEvent.ReturnValue = false;
                    return;
            }
            // Every other Ctrl combination also gets ReturnValue false, which cancels the
            // browser's default handling of that key.
            currentEvent.ReturnValue = false;
        }
    }

    /// <summary>
    /// Two comma-separated app settings list Tag values to hide: the first applies to toolbar
    /// buttons, drop-down buttons and combo boxes, the second to top-level context menu items.
    /// Matching is ordinal and case-sensitive, and entries are not trimmed, so "a, b" looks for "
    /// b". The inner loop stops at the first matching item, so each entry hides at most one item.
    /// </summary>
    private void ApplyVisibilitySettings()
    {
        string text = ConfigurationManager.AppSettings[StringTable.Get(1503866440)];
        bool flag = !GeneralUtil.IsNullOrEmpty(text);
        if (flag)
        {
            string[] array = text.Split(new char[] { ',' });
            foreach (string strA in array)
            {
                foreach (object current in toolStrip.Items)
                {
                    bool flag2 = current is ToolStripButton;
                    if (flag2)
                    {
                        ToolStripButton toolStripButton = current as ToolStripButton;
                        bool flag3 = string.CompareOrdinal(Convert.ToString(toolStripButton.Tag), strA) == 0;
                        if (flag3)
                        {
                            toolStripButton.Visible = false;
                            break;
                        }
                    }
                    else
                    {
                        bool flag4 = current is ToolStripDropDownButton;
                        if (flag4)
                        {
                            ToolStripDropDownButton toolStripDropDownButton = current as ToolStripDropDownButton;
                            bool flag5 = string.CompareOrdinal(Convert.ToString(toolStripDropDownButton.Tag), strA) == 0;
                            if (flag5)
                            {
                                toolStripDropDownButton.Visible = false;
                                break;
                            }
                        }
                    }
                    bool flag6 = current is ToolStripComboBox;
                    if (flag6)
                    {
                        ToolStripComboBox toolStripComboBox = current as ToolStripComboBox;
                        bool flag7 = string.CompareOrdinal(Convert.ToString(toolStripComboBox.Tag), strA) == 0;
                        if (flag7)
                        {
                            toolStripComboBox.Visible = false;
                            break;
                        }
                    }
                }
            }
        }
        string text2 = ConfigurationManager.AppSettings[StringTable.Get(1503866460)];
        bool flag8 = !string.IsNullOrEmpty(text2);
        if (flag8)
        {
            string[] array2 = text2.Split(new char[] { ',' });
            foreach (string strA2 in array2)
            {
                foreach (object current2 in ((ToolStrip)contextMenu).Items)
                {
                    bool flag9 = current2 is ToolStripMenuItem;
                    if (flag9)
                    {
                        ToolStripMenuItem toolStripMenuItem = current2 as ToolStripMenuItem;
                        bool flag10 = string.CompareOrdinal(Convert.ToString(toolStripMenuItem.Tag), strA2) == 0;
                        if (flag10)
                        {
                            toolStripMenuItem.Visible = false;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs on the Load event, after the constructor has loaded the start page. It docks the
    /// toolbar, applies the hidden-item settings, registers the document as the active editor,
    /// attaches the mouse-over handler and focuses the body.
    /// </summary>
    private void OnControlLoad(object sender, EventArgs e)
    {
        toolStrip.Dock = DockStyle.Top;
        ApplyVisibilitySettings();
        EditorRegistry.SetActiveEditor(htmlDocument);
        browser.Document.AttachEventHandler(StringTable.Get(1503866542), new EventHandler(OnMouseOver));
        FocusEditor();
    }

    /// <summary>
    /// Reads the whole file and decompresses it as GZip in 2048-byte chunks until Read returns 0;
    /// the final write of 0 bytes does nothing. It writes the result next to the source, under a
    /// name built from a string-table part and the file name without extension, with one of two
    /// extensions chosen by the source extension, and returns that new path.
    /// </summary>
    private static string DecompressImage(string path)
    {
        MemoryStream stream = new MemoryStream(File.ReadAllBytes(path));
        GZipStream gZipStream = new GZipStream(stream, CompressionMode.Decompress);
        MemoryStream memoryStream = new MemoryStream();
        byte[] buffer = new byte[2048];
        int read;
        do
        {
            read = gZipStream.Read(buffer, 0, buffer.Length);
            memoryStream.Write(buffer, 0, read);
        }
        while (read > 0);
        string text = Path.GetDirectoryName(path) + StringTable.Get(1503819831) + Path.GetFileNameWithoutExtension(path) + ((Path.GetExtension(path) == StringTable.Get(1503866550)) ? StringTable.Get(1503866524) : StringTable.Get(1503866497));
        File.WriteAllBytes(text, memoryStream.ToArray());
        return text;
    }

    /// <summary>
    /// For each match, group 2 holds a file path. When its extension equals one of two string-table
    /// values, the file is decompressed and that path inside the matched text is replaced by the
    /// new file's path. A path starting with a string-table prefix has its first 8 characters
    /// dropped before it is read.
    /// </summary>
    public static string ReplaceEmbeddedImages(string html)
    {
        Regex regex = new Regex(StringTable.Get(1503866519), RegexOptions.IgnoreCase);
        foreach (Match match in regex.Matches(html))
        {
            string extension = Path.GetExtension(match.Groups[2].Value);
            if (extension == StringTable.Get(1503866550) || extension == StringTable.Get(1503866659))
            {
                string newValue = match.Groups[0].Value.Replace(match.Groups[2].Value, DecompressImage(match.Groups[2].Value.StartsWith(StringTable.Get(1503866686)) ? match.Groups[2].Value.Substring(8) : match.Groups[2].Value));
                // string.Replace changes every identical occurrence of the matched text, not just
                // this match.
                html = html.Replace(match.Groups[0].Value, newValue);
            }
        }
        // A final string-table replacement runs over the whole markup.
        html = Regex.Replace(html, StringTable.Get(1503866637), StringTable.Get(1503833863));
        return html;
    }

    /// <summary>
    /// Returns the Handled value that the handlers leave in the args, or false when nothing
    /// subscribes.
    /// </summary>
    private bool RaiseStateValidating()
    {
        bool result = false;
        bool flag = !GeneralUtil.IsNull(StateValidating);
        if (flag)
        {
            ValidatingEventArgs args = new ValidatingEventArgs();
            StateValidating(this, args);
            result = args.Handled;
        }
        return result;
    }

    /// <summary>
    /// Each query below asks about the command from the matching setter's string-table entry. It
    /// checks the selected text or, with none, the document; an unsupported or disabled command
    /// reads as false.
    /// </summary>
    public bool IsJustifyCenter()
    {
        return QueryCommandState(StringTable.Get(1503866002), false);
    }

    public bool IsJustifyFull()
    {
        return QueryCommandState(StringTable.Get(1503866084), false);
    }

    public bool IsJustifyLeft()
    {
        return QueryCommandState(StringTable.Get(1503866044), false);
    }

    public bool IsJustifyRight()
    {
        return QueryCommandState(StringTable.Get(1503865984), false);
    }

    public bool IsOrderedList()
    {
        return QueryCommandState(StringTable.Get(1503866068), false);
    }

    public bool IsOutdent()
    {
        return QueryCommandState(StringTable.Get(1503866055), false);
    }

    public bool IsIndent()
    {
        return QueryCommandState(StringTable.Get(1503866103), false);
    }

    public bool IsHorizontalRule()
    {
        return QueryCommandState(StringTable.Get(1503866159), false);
    }

    public bool IsStrikeThrough()
    {
        return QueryCommandState(StringTable.Get(1503866358), false);
    }

    public bool IsUnderline()
    {
        return QueryCommandState(StringTable.Get(1503866340), false);
    }

    public bool IsItalic()
    {
        return QueryCommandState(StringTable.Get(1503866268), false);
    }

    public bool IsBold()
    {
        return QueryCommandState(StringTable.Get(1503866290), false);
    }

    /// <summary>
    /// Asks the document's own undo state, not undoHistory. The undo and redo buttons carry these
    /// same string-table values as their Tags.
    /// </summary>
    public bool CanUndo()
    {
        return htmlDocument.QueryCommandEnabled(StringTable.Get(1503866655));
    }

    public bool CanRedo()
    {
        return htmlDocument.QueryCommandEnabled(StringTable.Get(1503866730));
    }

    /// <summary>
    /// Passes true, so this reports whether the list command is enabled, not whether it is applied.
    /// </summary>
    public bool CanUnorderedList()
    {
        return QueryCommandState(StringTable.Get(1503866116), true);
    }

    /// <summary>
    /// Asks for the block-format value twice. A null value, or text that matches none of the
    /// string-table values exactly, reads as Normal.
    /// </summary>
    public HeadingLevel GetHeadingLevel()
    {
        bool flag = GeneralUtil.IsNull(QueryCommandValue(StringTable.Get(1503866725)));
        HeadingLevel result;
        if (flag)
        {
            result = HeadingLevel.Normal;
        }
        else
        {
            string block = QueryCommandValue(StringTable.Get(1503866725)).ToString();
            if (block == StringTable.Get(1503816737))
            {
                result = HeadingLevel.Heading1;
            }
            else if (block == StringTable.Get(1503879481))
            {
                result = HeadingLevel.Heading2;
            }
            else if (block == StringTable.Get(1503805736))
            {
                result = HeadingLevel.Heading3;
            }
            else if (block == StringTable.Get(1503879429))
            {
                result = HeadingLevel.Heading4;
            }
            else if (block == StringTable.Get(1503848250))
            {
                result = HeadingLevel.Heading5;
            }
            else if (block == StringTable.Get(1503879521))
            {
                result = HeadingLevel.Heading6;
            }
            else if (block == StringTable.Get(1503879539))
            {
                result = HeadingLevel.Preformatted;
            }
            else
            {
                result = HeadingLevel.Normal;
            }
        }
        return result;
    }

    public void SetHeadingLevel(HeadingLevel value)
    {
        int num;
        switch (value)
        {
            case HeadingLevel.Heading1:
                num = 1;
                break;
            case HeadingLevel.Heading2:
                num = 2;
                break;
            case HeadingLevel.Heading3:
                num = 3;
                break;
            case HeadingLevel.Heading4:
                num = 4;
                break;
            case HeadingLevel.Heading5:
                num = 5;
                break;
            case HeadingLevel.Heading6:
                num = 6;
                break;
            case HeadingLevel.Preformatted:
                num = 7;
                break;
            // Normal and any unlisted value use block index 0, the normal paragraph.
            default:
                num = 0;
                break;
        }
        bool flag = !GeneralUtil.IsNull(browser.Document);
        if (flag)
        {
            // The level goes out as invariant-culture text, so Heading3 sends "3" and Preformatted
            // sends "7". Without a document nothing is sent.
            browser.Document.ExecCommand(StringTable.Get(1503866725), false, num.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// A missing or non-string value gives null. The FontFamily constructor throws
    /// ArgumentException for a family name that is not installed.
    /// </summary>
    public FontFamily GetFontFamily()
    {
        string text = QueryCommandValue(StringTable.Get(1503866740)) as string;
        bool flag = GeneralUtil.IsNull(text);
        FontFamily result;
        if (flag)
        {
            result = null;
        }
        else
        {
            result = new FontFamily(text);
        }
        return result;
    }

    public void SetFontFamily(FontFamily value)
    {
        bool flag = !GeneralUtil.IsNull(value) && !GeneralUtil.IsNull(browser.Document);
        if (flag)
        {
            browser.Document.ExecCommand(StringTable.Get(1503866740), false, value.Name);
        }
    }

    /// <summary>
    /// Loads that this control started always proceed, and the script bridge is restored for them.
    /// For any other load, the host may cancel it through UrlNavigating; otherwise navigationPolicy
    /// decides between a new window and an in-place load.
    /// </summary>
    private void OnBrowserNavigating(object sender, WebBrowserNavigatingEventArgs e)
    {
        string text = e.Url.ToString();
        bool flag = !internalNavigation;
        if (flag)
        {
            // Carries the target address to the host's handler.
            MessageEventArgs2 args = new MessageEventArgs2(text);
            RaiseUrlNavigating(args);
            bool flag2 = args.IsHandled();
            if (flag2)
            {
                e.Cancel = true;
            }
            else
            {
                bool flag3 = navigationPolicy == NavigationPolicy.NewWindow;
                if (flag3)
                {
                    e.Cancel = true;
                    NavigateTo(text, true);
                }
                else
                {
                    // An outside page loads in place and gets no access to this control.
                    e.Cancel = false;
                    browser.ObjectForScripting = null;
                }
            }
        }
        else
        {
            e.Cancel = false;
            browser.ObjectForScripting = this;
        }
    }

    private void RaiseUrlNavigating(MessageEventArgs2 args)
    {
        bool flag = !GeneralUtil.IsNull(UrlNavigating);
        if (flag)
        {
            UrlNavigating(this, args);
        }
    }

    /// <summary>
    /// Uses the current text selection. A range with non-empty text answers for itself, and
    /// anything else falls back to the whole document.
    /// </summary>
    private bool QueryCommandState(string name, bool enabledOnly)
    {
        IHTMLTxtRange range = GetSelectedTextRange();
        return QueryCommandState(range, name, enabledOnly);
    }

    /// <summary>
    /// With enabledOnly, the result is the enabled state. Otherwise the applied state is asked for
    /// only when the command is enabled, so a disabled command reads false. Errors are rethrown as
    /// BusinessException with the command name.
    /// </summary>
    private bool QueryCommandState(IHTMLTxtRange range, string name, bool enabledOnly)
    {
        bool result = false;
        try
        {
            bool flag = !GeneralUtil.IsNull(range) && !GeneralUtil.IsNullOrEmpty(range.text);
            if (flag)
            {
                bool flag2 = range.queryCommandSupported(name);
                if (flag2)
                {
                    bool flag3 = enabledOnly;
                    if (flag3)
                    {
                        result = range.queryCommandEnabled(name);
                    }
                    else
                    {
                        bool flag4 = range.queryCommandEnabled(name);
                        if (flag4)
                        {
                            result = range.queryCommandState(name);
                        }
                    }
                }
            }
            else
            {
                bool flag5 = htmlDocument.QueryCommandSupported(name);
                if (flag5)
                {
                    bool flag6 = enabledOnly;
                    if (flag6)
                    {
                        result = htmlDocument.QueryCommandEnabled(name);
                    }
                    else
                    {
                        bool flag7 = htmlDocument.QueryCommandEnabled(name);
                        if (flag7)
                        {
                            result = htmlDocument.QueryCommandState(name);
                        }
                    }
                }
            }
        }
        catch (Exception innerException)
        {
            throw new BusinessException(StringTable.Get(1503866691), name, innerException);
        }
        return result;
    }

    /// <summary>
    /// Targets the current text selection, or the document when there is none.
    /// </summary>
    private void ExecuteCommand(string name, object value)
    {
        IHTMLTxtRange range = GetSelectedTextRange();
        ExecuteCommand(range, name, value);
    }

    /// <summary>
    /// On a range with text, the command runs only when it is supported and enabled, and is skipped
    /// silently otherwise. An empty or missing range goes to the document, which checks support
    /// only. Errors are rethrown as BusinessException.
    /// </summary>
    private void ExecuteCommand(IHTMLTxtRange range, string name, object value)
    {
        try
        {
            bool flag = !GeneralUtil.IsNull(range) && !GeneralUtil.IsNullOrEmpty(range.text);
            if (flag)
            {
                bool flag2 = range.queryCommandSupported(name);
                if (flag2)
                {
                    bool flag3 = range.queryCommandEnabled(name);
                    if (flag3)
                    {
                        range.execCommand(name, false, value);
                    }
                }
            }
            else
            {
                ExecuteDocumentCommand(name, false, value);
            }
        }
        catch (Exception innerException)
        {
            throw new BusinessException(StringTable.Get(1503866691), name, innerException);
        }
    }

    private void ExecuteCommandWithUI(string name)
    {
        ExecuteDocumentCommand(name, true, null);
    }

    /// <summary>
    /// A command the document does not support is skipped without an error.
    /// </summary>
    private void ExecuteDocumentCommand(string name, bool showUI, object value)
    {
        try
        {
            bool flag = htmlDocument.QueryCommandSupported(name);
            if (flag)
            {
                htmlDocument.ExecCommand(name, showUI, value);
            }
        }
        catch (Exception innerException)
        {
            throw new BusinessException(StringTable.Get(1503866691), name, innerException);
        }
    }

    /// <summary>
    /// Unlike QueryCommandState, this swallows every failure and returns null.
    /// </summary>
    private object QueryCommandValue(string name)
    {
        IHTMLTxtRange range = GetSelectedTextRange();
        return QueryCommandValue(range, name);
    }

    private object QueryCommandValue(IHTMLTxtRange range, string name)
    {
        object result = null;
        try
        {
            bool flag = !GeneralUtil.IsNull(range) && !GeneralUtil.IsNullOrEmpty(range.text);
            if (flag)
            {
                bool flag2 = range.queryCommandSupported(name);
                if (flag2)
                {
                    bool flag3 = range.queryCommandEnabled(name);
                    if (flag3)
                    {
                        result = range.queryCommandValue(name);
                    }
                }
            }
            else
            {
                result = QueryDocumentCommandValue(name);
            }
        }
        catch (Exception)
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Null when the command is unsupported or disabled. Otherwise it returns the document's
    /// current value for the command.
    /// </summary>
    private object QueryDocumentCommandValue(string name)
    {
        bool flag = ((DocumentAccess)domDocument).QueryCommandSupported(name);
        if (flag)
        {
            bool flag2 = domDocument.QueryCommandEnabled(name);
            if (flag2)
            {
                return ((DocumentAccess)domDocument).QueryCommandValue(name);
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a text range only when the selection type equals one of two string-table values. A
    /// control selection, or any failure, gives null, so callers must check for null.
    /// </summary>
    private IHTMLTxtRange GetSelectedTextRange()
    {
        IHTMLTxtRange result = null;
        try
        {
            IStatusSource selection = ((DocumentAccess)domDocument).Selection;
            bool flag = EqualsIgnoreCase(selection.Status, StringTable.Get(1503826006)) || EqualsIgnoreCase(selection.Status, StringTable.Get(1503875221));
            if (flag)
            {
                result = (IHTMLTxtRange)selection.GetSource();
            }
        }
        catch (Exception)
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Returns the first element of a control selection. A text selection, an empty control range
    /// or any failure gives null.
    /// </summary>
    private IHTMLElement GetSelectedControl()
    {
        IHTMLElement result = null;
        try
        {
            IStatusSource selection = ((DocumentAccess)domDocument).Selection;
            bool flag = EqualsIgnoreCase(selection.Status, StringTable.Get(1503864742));
            if (flag)
            {
                IHTMLControlRange controlRange = (IHTMLControlRange)selection.GetSource();
                bool flag2 = controlRange.length > 0;
                if (flag2)
                {
                    result = controlRange.item(0);
                }
            }
        }
        catch (Exception)
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Maps the four clipboard command names to their methods. An unknown name raises
    /// BusinessException, and that, like any other failure, is reported through RaiseErrorReported
    /// instead of thrown. Focus returns to the editor in every case.
    /// </summary>
    private void ExecuteCommandByName(string name)
    {
        try
        {
            if (name == StringTable.Get(1503865954))
            {
                Copy();
            }
            else if (name == StringTable.Get(1503865981))
            {
                Cut();
            }
            else if (name == StringTable.Get(1503865975))
            {
                Paste();
            }
            else if (name == StringTable.Get(1503865923))
            {
                Delete();
            }
            else
            {
                throw new BusinessException(StringTable.Get(1503866815), name);
            }
        }
        catch (BusinessException ex)
        {
            RaiseErrorReported(new FailureEventArgs(ex.Detail(), ex));
        }
        catch (Exception ex2)
        {
            RaiseErrorReported(new FailureEventArgs(null, ex2));
        }
        FocusEditor();
    }

    /// <summary>
    /// Without a subscriber, shows a stop-icon message box. Its text is the exception message,
    /// merged by a string-table format with the inner exception's message when there is one. Its
    /// title is the args message plus a suffix, or a default title. With a subscriber, only the
    /// event is raised.
    /// </summary>
    private void RaiseErrorReported(FailureEventArgs args)
    {
        bool flag = GeneralUtil.IsNull(ErrorReported);
        if (flag)
        {
            string text = args.GetMessage();
            Exception exception = args.GetException();
            string message = exception.Message;
            bool flag2 = !GeneralUtil.IsNull(exception.InnerException);
            if (flag2)
            {
                message = string.Format(StringTable.Get(1503866856), message, exception.InnerException.Message);
            }
            bool flag3 = GeneralUtil.IsNullOrEmpty(text);
            string title;
            if (flag3)
            {
                title = StringTable.Get(1503866854);
            }
            else
            {
                title = text + StringTable.Get(1503866826);
            }
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        else
        {
            ErrorReported(this, args);
        }
    }

    /// <summary>
    /// Appends a new element, carrying the given href, to element 0 of a tag lookup. A document
    /// without such an element throws here.
    /// </summary>
    private void AddBaseHref(string href)
    {
        HtmlElement head = browser.Document.GetElementsByTagName(StringTable.Get(1503866823))[0];
        HtmlElement baseElement = browser.Document.CreateElement(StringTable.Get(1503875700));
        ScriptElement script = (ScriptElement)baseElement.DomElement;
        script.Href = href;
        head.AppendChild(baseElement);
    }

    /// <summary>
    /// Runs on each completed load. When a document exists, it caches both DOM views, attaches the
    /// context-menu, key and one more string-table event handler, and adds two href elements. It
    /// then reads the body, sends one Exec command and records the result.
    /// </summary>
    private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
        HtmlDocument document = browser.Document;
        int result;
        bool flag = !GeneralUtil.IsNull(document);
        if (flag)
        {
            domDocument = (DocumentHandle)document.DomDocument;
            htmlDocument = (IHtmlDocument)document.DomDocument;
            document.ContextMenuShowing += new HtmlElementEventHandler(OnContextMenuShowing);
            document.AttachEventHandler(StringTable.Get(1503866834), new EventHandler(OnKeyDown));
            document.AttachEventHandler(StringTable.Get(1503858722), new EventHandler(OnDocumentContextMenu));
            AddBaseHref(StringTable.Get(1503858736));
            AddBaseHref(StringTable.Get(1503858764));
        }
        // Outside the null check, so the body is taken from whatever domDocument holds, even when
        // no new document was found.
        body = (EditorCore)(object)((DocumentAccess)domDocument).Body;
        try
        {
            ICommandTarget target = (ICommandTarget)(object)domDocument;
            // Exec on the MSHTML command group. The integer result, or the HRESULT of an
            // exception, is kept.
            result = target.Exec(ref CommandGroups.Mshtml, 2335u, 2u, ref missing, ref missing);
        }
        catch (Exception ex)
        {
            result = Marshal.GetHRForException(ex);
        }
        // Any nonzero result sets execFailed, which turns on RemoveReadOnlyClasses.
        execFailed = result != 0;
        internalNavigation = false;
        // NavigateAndWait's loop pumps messages on this same thread, so it sees navigating as
        // false only after this handler returns.
        navigating = false;
        string text = e.Url.ToString();
        // The start page's address is stored as empty, so the blank editor reports no document
        // URL.
        SetDocumentUrl(EqualsIgnoreCase(text, StringTable.Get(1503864850)) ? string.Empty : text);
    }

    /// <summary>
    /// The GetBodyOuterHtml result serves only as a guard, but the call also resets the read-only
    /// state. Text is then converted in elements of two tag names.
    /// </summary>
    public void ToHalfWidth()
    {
        bool flag = GetBodyOuterHtml() == null;
        if (!flag)
        {
            ConvertElementsWidth(StringTable.Get(1503850995), true);
            ConvertElementsWidth(StringTable.Get(1503831975), true);
        }
    }

    /// <summary>
    /// Replaces the text of each element of the tag that has non-blank text. Assigning innerText
    /// replaces the element's children with plain text, so formatting nested inside such an element
    /// is lost.
    /// </summary>
    public void ConvertElementsWidth(string tagName, bool toHalfWidth)
    {
        IHtmlDocument document = htmlDocument;
        IHTMLElementCollection elements = (IHTMLElementCollection)document.All.tags(tagName);
        for (int i = 0; i < elements.length; i++)
        {
            IHTMLElement element = (IHTMLElement)elements.item(i, Type.Missing);
            string innerText = element.innerText;
            bool flag = !string.IsNullOrWhiteSpace(innerText);
            if (flag)
            {
                bool flag2 = toHalfWidth;
                if (flag2)
                {
                    element.innerText = ToHalfWidthText(innerText).Trim();
                }
                else
                {
                    element.innerText = ToFullWidthText(innerText).Trim();
                }
            }
        }
    }

    /// <summary>
    /// A character found at index n of the first string-table value becomes the character at index
    /// n of the second, so the two strings must line up position for position. The result then has
    /// formatting stripped and mixed widths normalized.
    /// </summary>
    public static string ToHalfWidthText(string text)
    {
        string fullWidth = StringTable.Get(1503858845);
        string halfWidth = StringTable.Get(1503858923);
        char[] array = text.ToCharArray();
        for (int i = 0; i < array.Length; i++)
        {
            int num = fullWidth.IndexOf(array[i]);
            if (num != -1)
            {
                array[i] = halfWidth[num];
            }
        }
        return NormalizeMixedWidth(OcrTextFormatter.StripFormatting(new string(array)));
    }

    /// <summary>
    /// The same position-for-position mapping in the other direction, with no further processing.
    /// </summary>
    public static string ToFullWidthText(string text)
    {
        string halfWidth = StringTable.Get(1503858928);
        string fullWidth = StringTable.Get(1503858911);
        char[] array = text.ToCharArray();
        for (int i = 0; i < array.Length; i++)
        {
            int num = halfWidth.IndexOf(array[i]);
            if (num != -1)
            {
                array[i] = fullWidth[num];
            }
        }
        return new string(array);
    }

    /// <summary>
    /// For each character, four passes run in order, each on the value left by the one before.
    /// Three of them replace a character according to its neighbours and skip the first and last
    /// positions. The left neighbour has already been processed by this loop; the right one has
    /// not.
    /// </summary>
    public static string NormalizeMixedWidth(string text)
    {
        string symbols = StringTable.Get(1503876244);
        string symbolReplacements = StringTable.Get(1503835125);
        string halfWidthChars = StringTable.Get(1503803915);
        string fullWidthChars = StringTable.Get(1503817911);
        string separator = StringTable.Get(1503818329);
        string plainChars = StringTable.Get(1503800415);
        string plainReplacements = StringTable.Get(1503818432);
        char[] array = text.ToCharArray();
        for (int i = 0; i < array.Length; i++)
        {
            int symbolIndex = symbols.IndexOf(array[i]);
            // A symbol is replaced when it sits between two characters that both pass IsCjkToken,
            // between one such character and a punctuation-set character, or between two digits.
            if (symbolIndex != -1 && i - 1 >= 0 && i + 1 < array.Length)
            {
                string previous = array[i - 1].ToString();
                string next = array[i + 1].ToString();
                if (OcrEngines.IsCjkToken(previous) && OcrEngines.IsCjkToken(next))
                {
                    array[i] = symbolReplacements[symbolIndex];
                }
                if (OcrEngines.IsCjkToken(previous) && OcrEngines.IsInPunctuationSet(next))
                {
                    array[i] = symbolReplacements[symbolIndex];
                }
                if (OcrEngines.IsDigitsOnly(previous) && OcrEngines.IsDigitsOnly(next))
                {
                    array[i] = symbolReplacements[symbolIndex];
                }
            }
            int halfIndex = halfWidthChars.IndexOf(array[i]);
            // Switches a character to its counterpart in the other string for the neighbour pairs
            // tested below: Cjk with Cjk, Cjk followed by the separator, digit with digit, Cjk
            // with digit in either order, and digit followed by a letter.
            if (halfIndex != -1 && i - 1 >= 0 && i + 1 < array.Length)
            {
                string previous = array[i - 1].ToString();
                string next = array[i + 1].ToString();
                if (OcrEngines.IsCjkToken(previous) && OcrEngines.IsCjkToken(next))
                {
                    array[i] = fullWidthChars[halfIndex];
                }
                if (OcrEngines.IsCjkToken(previous) && next == separator)
                {
                    array[i] = fullWidthChars[halfIndex];
                }
                if (OcrEngines.IsDigitsOnly(previous) && OcrEngines.IsDigitsOnly(next))
                {
                    array[i] = fullWidthChars[halfIndex];
                }
                if (OcrEngines.IsCjkToken(previous) && OcrEngines.IsDigitsOnly(next))
                {
                    array[i] = fullWidthChars[halfIndex];
                }
                if (OcrEngines.IsDigitsOnly(previous) && OcrEngines.IsCjkToken(next))
                {
                    array[i] = fullWidthChars[halfIndex];
                }
                if (OcrEngines.IsDigitsOnly(previous) && OcrEngines.IsLetterToken(next))
                {
                    array[i] = fullWidthChars[halfIndex];
                }
            }
            int plainIndex = plainChars.IndexOf(array[i]);
            if (plainIndex != -1 && i - 1 >= 0 && i + 1 < array.Length)
            {
                string previous = array[i - 1].ToString();
                string next = array[i + 1].ToString();
                if (OcrEngines.IsCjkToken(previous) && OcrEngines.IsCjkToken(next))
                {
                    array[i] = plainReplacements[plainIndex];
                }
                if (OcrEngines.IsDigitsOnly(previous) && OcrEngines.IsDigitsOnly(next))
                {
                    array[i] = plainReplacements[plainIndex];
                }
                if (OcrEngines.IsCjkToken(previous) && next == separator)
                {
                    array[i] = plainReplacements[plainIndex];
                }
            }
            // Switches back a character found in the second width string when it is the last
            // character and follows a letter, or when it follows a punctuation-set character. At
            // index 0 the lookup of the previous character throws, and the empty catch skips this
            // pass.
            try
            {
                int fullIndex = fullWidthChars.IndexOf(array[i]);
                bool flag = fullIndex != -1 && OcrEngines.IsLetterToken(array[i - 1].ToString()) && i == array.Length - 1;
                if (flag)
                {
                    array[i] = halfWidthChars[fullIndex];
                }
                else
                {
                    bool flag2 = fullIndex != -1 && OcrEngines.IsInPunctuationSet(array[i - 1].ToString());
                    if (flag2)
                    {
                        array[i] = halfWidthChars[fullIndex];
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        return new string(array);
    }

    /// <summary>
    /// Exactly one string-table value selects half width; any other text, including null, selects
    /// full width.
    /// </summary>
    public void ConvertWidth(string itemText)
    {
        bool flag = itemText == StringTable.Get(1503797373);
        if (flag)
        {
            ToHalfWidth();
        }
        else
        {
            ToFullWidth();
        }
    }

    /// <summary>
    /// The full-width counterpart of ToHalfWidth, with the same guard and the same two tag names.
    /// </summary>
    public void ToFullWidth()
    {
        bool flag = GetBodyOuterHtml() == null;
        if (!flag)
        {
            ConvertElementsWidth(StringTable.Get(1503850995), false);
            ConvertElementsWidth(StringTable.Get(1503831975), false);
        }
    }

    /// <summary>
    /// The table menu handlers pass straight to the table helper, telling it which side to insert
    /// on where that applies.
    /// </summary>
    private void OnInsertRowAfter(object sender, EventArgs e)
    {
        tableHelper.InsertRow(TableHelp.InsertSide.After);
    }

    private void OnInsertRowBefore(object sender, EventArgs e)
    {
        tableHelper.InsertRow(TableHelp.InsertSide.Before);
    }

    private void OnDeleteRows(object sender, EventArgs e)
    {
        tableHelper.DeleteRows();
    }

    private void OnInsertColumnBefore(object sender, EventArgs e)
    {
        tableHelper.InsertColumn(TableHelp.InsertSide.Before);
    }

    private void OnInsertColumnAfter(object sender, EventArgs e)
    {
        tableHelper.InsertColumn(TableHelp.InsertSide.After);
    }

    private void OnDeleteColumns(object sender, EventArgs e)
    {
        tableHelper.DeleteColumns();
    }

    private void OnMergeCells(object sender, EventArgs e)
    {
        tableHelper.Merge();
    }

    private void OnUnmergeCells(object sender, EventArgs e)
    {
        tableHelper.UnMerge();
    }

    private void OnDeleteTable(object sender, EventArgs e)
    {
        tableHelper.DeleteTable();
    }

    /// <summary>
    /// Passes the whole body markup to the exporter with the target file. GetBodyHtml clears the
    /// cell selection first.
    /// </summary>
    public void ExportTableToExcel(string fileName)
    {
        WinHtmlEditor.Excel.HtmlTableExport.RenderToTable(GetBodyHtml(), fileName);
    }

    /// <summary>
    /// For elements of one tag name, reads a late-bound member named in the string table. Where it
    /// equals a given value, the element's text is replaced by another string-table value.
    /// </summary>
    public void ClearMarkedElements()
    {
        DocumentHandle handle = (DocumentHandle)browser.Document.DomDocument;
        IHtmlDocument document = (IHtmlDocument)(object)handle;
        IHTMLElementCollection elements = (IHTMLElementCollection)document.All.tags(StringTable.Get(1503850995));
        for (int i = 0; i < elements.length; i++)
        {
            if ((dynamic)GetDynamicMember(elements.item(i, Type.Missing), StringTable.Get(1503859004)) == StringTable.Get(1503858963))
            {
                IHTMLElement element = (IHTMLElement)elements.item(i, Type.Missing);
                element.innerText = StringTable.Get(1503803522);
            }
        }
    }

    /// <summary>
    /// Inserts the same href element as AddBaseHref into the given document, then calls the named
    /// page script function with both arguments.
    /// </summary>
    public void InvokeScriptWithBase(HtmlDocument doc, string imgPath, string functionName, object p0, object p1)
    {
        HtmlElement head = doc.GetElementsByTagName(StringTable.Get(1503866823))[0];
        HtmlElement baseElement = doc.CreateElement(StringTable.Get(1503875700));
        ScriptElement script = (ScriptElement)baseElement.DomElement;
        script.Href = imgPath;
        head.AppendChild(baseElement);
        doc.InvokeScript(functionName, new object[]
        {
            RuntimeHelpers.GetObjectValue(p0),
            RuntimeHelpers.GetObjectValue(p1)
        });
    }

    /// <summary>
    /// Swaps one string-table value for another in the text, then passes the result on to
    /// ShellExtensions.InvokeOnUiAction.
    /// </summary>
    private void CopyPlainText(string text)
    {
        text = text.Replace(StringTable.Get(1503801014), StringTable.Get(1503817065));
        ShellExtensions.InvokeOnUiAction(text);
    }

    /// <summary>
    /// Creates a separate document from a string-table class id, writes this body's outer markup
    /// into it, and reports whether it holds any element of one tag name. The live document's
    /// content is untouched, though GetBodyOuterHtml resets the read-only state.
    /// </summary>
    public bool ContainsFontTags()
    {
        IHtmlDocument document = (IHtmlDocument)(object)(DocumentHandle)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.Get(1503794000))));
        document.Write(new object[]
        {
            GetBodyOuterHtml()
        });
        IHTMLElementCollection elements = (IHTMLElementCollection)document.All.tags(StringTable.Get(1503794059));
        return elements.length > 0;
    }

    /// <summary>
    /// A formatted copy is made when the configuration asks for it or when the body contains that
    /// tag. Otherwise only the selected text is copied, as plain text, and with no text selection
    /// nothing is copied.
    /// </summary>
    public void CopyWithFormatting()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        bool copyWithFormat = config.Set.CopyWithFormat;
        if (copyWithFormat)
        {
            Copy();
        }
        else
        {
            bool flag = ContainsFontTags();
            if (flag)
            {
                Copy();
            }
            else
            {
                IHTMLTxtRange range = GetSelectedTextRange();
                bool flag2 = range != null && range.text != null;
                if (flag2)
                {
                    CopyPlainText(range.text);
                }
            }
        }
    }

    /// <summary>
    /// Checks InnerHtml for null but returns InnerText, with one string-table value swapped for
    /// another.
    /// </summary>
    public string GetPlainText()
    {
        string html = string.Empty;
        bool flag = browser.Document.Body.InnerHtml != null;
        if (flag)
        {
            html = browser.Document.Body.InnerText;
            html = html.Replace(StringTable.Get(1503801014), StringTable.Get(1503817065));
        }
        return html;
    }

    /// <summary>
    /// Selects everything so the selection range covers the whole body, copies it formatted or as
    /// plain text according to the configuration, then drops the selection in either case.
    /// </summary>
    public void CopyAll()
    {
        SelectAll();
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        bool copyWithFormat = config.Set.CopyWithFormat;
        if (copyWithFormat)
        {
            Copy();
        }
        else
        {
            bool flag = browser.Document.Body.InnerHtml != null;
            if (flag)
            {
                IHTMLTxtRange range = GetSelectedTextRange();
                bool flag2 = range != null && range.text != null;
                if (flag2)
                {
                    CopyPlainText(range.text);
                }
            }
        }
        Unselect();
    }

    /// <summary>
    /// Selecting everything is how a range over the whole body is obtained here, and the selection
    /// is dropped again before returning.
    /// </summary>
    public string GetAllText()
    {
        string result = string.Empty;
        SelectAll();
        bool flag = browser.Document.Body.InnerHtml != null;
        if (flag)
        {
            IHTMLTxtRange range = GetSelectedTextRange();
            bool flag2 = range != null && range.text != null;
            if (flag2)
            {
                result = range.text;
                result = result.Replace(StringTable.Get(1503801014), StringTable.Get(1503817065));
            }
        }
        Unselect();
        return result;
    }

    public void CopyAllFormatted()
    {
        ClearCellSelection();
        SelectAll();
        Copy();
        Unselect();
    }

    /// <summary>
    /// Copies the selected text as plain text, then deletes the selection. Any failure, including
    /// one in Delete, is swallowed.
    /// </summary>
    public void CutPlainText()
    {
        try
        {
            IHTMLTxtRange range = GetSelectedTextRange();
            bool flag = range != null && range.text != null;
            if (flag)
            {
                CopyPlainText(range.text);
                Delete();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Reads Unicode clipboard text, trims trailing whitespace (an empty trim array means
    /// whitespace), and HTML-encodes it so markup characters stay literal. With no text selection,
    /// range is null and the paste fails silently inside the catch.
    /// </summary>
    public void PastePlainText()
    {
        try
        {
            System.Windows.Forms.IDataObject dataObject = Clipboard.GetDataObject();
            bool flag = dataObject.GetDataPresent(DataFormats.UnicodeText);
            if (flag)
            {
                string text = dataObject.GetData(DataFormats.UnicodeText).ToString().TrimEnd(new char[0]);
                text = System.Web.HttpUtility.HtmlEncode(text);
                IHTMLTxtRange range = GetSelectedTextRange();
                // The split treats CR and LF as separate characters, so "a\r\nb" gives "a", "" and
                // "b". The blank piece is dropped, which yields "a" followed by "b" wrapped in the
                // two string-table parts.
                string[] lines = text.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.None);
                string html = string.Empty;
                for (int i = 0; i < lines.Length; i++)
                {
                    bool flag2 = lines[i].Trim() != string.Empty;
                    if (flag2)
                    {
                        bool flag3 = i == 0;
                        if (flag3)
                        {
                            html += lines[i].Trim();
                        }
                        else
                        {
                            html = html + StringTable.Get(1503859043) + lines[i].Trim() + StringTable.Get(1503859069);
                        }
                    }
                }
                range.pasteHTML(html);
                // Moving by zero units collapses the range to a caret after the pasted text, and
                // select shows it there.
                range.move(StringTable.Get(1503865733), 0);
                range.select();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Pastes the markup unencoded at the text selection. Without a text selection, or on any
    /// error, nothing happens.
    /// </summary>
    public void PasteHtmlAtSelection(string inputHtml)
    {
        try
        {
            string text = inputHtml.TrimEnd(new char[0]);
            IHTMLTxtRange range = GetSelectedTextRange();
            range.pasteHTML(text);
        }
        catch
        {
        }
    }

    private void OnCopyMenuClick(object sender, EventArgs e)
    {
        CopyWithFormatting();
    }

    private void OnCutMenuClick(object sender, EventArgs e)
    {
        CutPlainText();
    }

    /// <summary>
    /// Encodes the text, swaps one string-table value, wraps it in the same two parts
    /// PastePlainText uses, and removes another value. It then moves the range forward by the body
    /// markup's length, or by 1 when that markup is null, before pasting. GetBodyHtml is called
    /// twice, clearing the cell selection each time.
    /// </summary>
    public void AppendText(string text)
    {
        string encoded = System.Web.HttpUtility.HtmlEncode(text).Replace(StringTable.Get(1503817065), StringTable.Get(1503859016));
        IHTMLTxtRange range = GetSelectedTextRange() ?? ((ITextRangeSource)(object)htmlDocument.Body).CreateTextRange();
        int length = 1;
        bool flag = GetBodyHtml() != null;
        if (flag)
        {
            length = GetBodyHtml().Length;
        }
        string html = StringTable.Get(1503859043) + encoded + StringTable.Get(1503859069);
        html = html.Replace(StringTable.Get(1503795497), string.Empty);
        // With no text selection, the range is one over the whole body.
        range.move(StringTable.Get(1503865733), length);
        range.select();
        range.pasteHTML(html);
        range.move(StringTable.Get(1503865733), 0);
        range.select();
    }

    /// <summary>
    /// Same placement as AppendText, but the markup is pasted unencoded and unwrapped.
    /// </summary>
    public void AppendHtml(string inputHtml)
    {
        IHTMLTxtRange range = GetSelectedTextRange() ?? ((ITextRangeSource)(object)htmlDocument.Body).CreateTextRange();
        int length = 1;
        bool flag = GetBodyHtml() != null;
        if (flag)
        {
            length = GetBodyHtml().Length;
        }
        range.move(StringTable.Get(1503865733), length);
        range.select();
        range.pasteHTML(inputHtml);
        range.move(StringTable.Get(1503865733), 0);
        range.select();
    }

    /// <summary>
    /// Encodes the text and splits it on whole newline sequences. Each line, or a string-table
    /// placeholder for a blank line, goes between an opening and a closing part, with another
    /// opening part before each later line; "a" and "" give opening, a, closing, opening,
    /// placeholder, closing. The body is cleared and the result pasted.
    /// </summary>
    public void ReplaceWithText(string html)
    {
        string text = System.Web.HttpUtility.HtmlEncode(html).TrimEnd(new char[0]);
        string[] lines = text.Split(new string[]
        {
            Environment.NewLine
        }, StringSplitOptions.None);
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < lines.Length; i++)
        {
            if (i == 0)
            {
                stringBuilder.Append(StringTable.Get(1503859014));
            }
            string line = lines[i].Trim();
            bool flag = line == string.Empty;
            if (flag)
            {
                stringBuilder.Append(StringTable.Get(1503834408));
            }
            else
            {
                stringBuilder.Append(line);
            }
            stringBuilder.Append(StringTable.Get(1503859024));
            bool flag2 = i != lines.Length - 1;
            if (flag2)
            {
                stringBuilder.Append(StringTable.Get(1503859014));
            }
        }
        SelectAll();
        Delete();
        IHTMLTxtRange range = GetSelectedTextRange() ?? ((ITextRangeSource)(object)htmlDocument.Body).CreateTextRange();
        range.pasteHTML(stringBuilder.ToString());
        range.move(StringTable.Get(1503865733), 0);
        range.select();
        IHtmlDocument document = (IHtmlDocument)browser.Document.DomDocument;
        // Afterwards, elements of one tag name whose text equals exactly the separator value are
        // emptied.
        IHTMLElementCollection elements = (IHTMLElementCollection)document.All.tags(StringTable.Get(1503850995));
        for (int j = 0; j < elements.length; j++)
        {
            string innerText = ((IHTMLElement)elements.item(j, Type.Missing)).innerText;
            if (innerText == StringTable.Get(1503818329))
            {
                ((IHTMLElement)elements.item(j, Type.Missing)).innerText = string.Empty;
            }
        }
    }

    /// <summary>
    /// New elements lack the double-click and hover handlers, so they are hooked again right after
    /// the load.
    /// </summary>
    public void LoadHtml(string content)
    {
        SetBodyHtml(content);
        HookFormElements();
    }

    /// <summary>
    /// The markup is shown as the editor's text, so its source can be read and edited.
    /// </summary>
    public void ShowSource()
    {
        SetBodyText(GetBodyHtml());
    }

    /// <summary>
    /// The editor's text is taken as markup and rendered again.
    /// </summary>
    public void ShowPreview()
    {
        LoadHtml(GetBodyText());
    }

    /// <summary>
    /// Holding Ctrl while clicking pastes with formatting; a plain click pastes plain text.
    /// </summary>
    private void OnPasteMenuClick(object sender, EventArgs e)
    {
        bool flag = (Control.ModifierKeys & Keys.Control) == Keys.Control;
        if (flag)
        {
            Paste();
        }
        else
        {
            PastePlainText();
        }
    }

    private void OnSelectAllMenuClick(object sender, EventArgs e)
    {
        SelectAll();
    }

    /// <summary>
    /// Clears the cell selection, copies everything formatted, then drops the selection.
    /// </summary>
    private void OnCopyAllMenuClick(object sender, EventArgs e)
    {
        tableHelper.clearCellSelection();
        SelectAll();
        Copy();
        Unselect();
    }

    public void CopyEverything()
    {
        tableHelper.clearCellSelection();
        SelectAll();
        Copy();
        Unselect();
    }

    private void OnSaveTableMenuClick(object sender, EventArgs e)
    {
        ClearCellSelection();
        SaveTableAs();
    }

    /// <summary>
    /// Builds the default file name from a string-table prefix and a formatted timestamp with every
    /// '/', ':' and ' ' removed. suffix starts null, and concatenation treats null as empty, so a
    /// stamp made only of those characters leaves just the prefix.
    /// </summary>
    private void SaveTableAs()
    {
        saveFileDialog = new SaveFileDialog();
        string stamp = DateTime.Now.ToString(StringTable.Get(1503817842));
        string suffix = null;
        foreach (char c in stamp)
        {
            if (c != '/' && c != ':' && c != ' ')
            {
                suffix += c.ToString();
            }
        }
        saveFileDialog.Filter = StringTable.Get(1503859115);
        saveFileDialog.Title = StringTable.Get(1503819473);
        saveFileDialog.FileName = StringTable.Get(1503859090) + suffix;
        saveFileDialog.FilterIndex = 0;
        FormHelper.Prepare(this);
        bool flag = saveFileDialog.ShowDialog(this) == DialogResult.OK;
        if (flag)
        {
            bool flag2 = saveFileDialog.FileName != string.Empty;
            if (flag2)
            {
                // Exports only for a non-empty name, then asks whether to open the file; OK
                // launches it.
                ExportTableToExcel(saveFileDialog.FileName);
                bool flag3 = ShellExtensions.ConfirmOkCancel(saveFileDialog.FileName + StringTable.Get(1503875831));
                if (flag3)
                {
                    ShellExtensions.StartProcess(saveFileDialog.FileName);
                }
            }
        }
    }

    /// <summary>
    /// A control selection, whose source is not a text range, or a missing selection gives an empty
    /// string.
    /// </summary>
    public string GetSelectedText()
    {
        string result;
        IHtmlDocument document = (IHtmlDocument)browser.Document.DomDocument;
        IStatusSource selection = document.Selection;
        bool flag = selection != null;
        if (flag)
        {
            IHTMLTxtRange range = selection.GetSource() as IHTMLTxtRange;
            bool flag2 = range != null;
            if (flag2)
            {
                result = range.text;
            }
            else
            {
                result = string.Empty;
            }
        }
        else
        {
            result = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// With selected text, opens one of two URL prefixes, chosen by the configured search setting,
    /// followed by the escaped text; EscapeDataString turns "a b&amp;c" into "a%20b%26c". Without
    /// selected text, opens one of two fixed pages. Any other setting value does nothing.
    /// </summary>
    private void OnSearchMenuClick(object sender, EventArgs e)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string text = GetSelectedText();
        bool flag = text != string.Empty;
        if (flag)
        {
            bool flag2 = config.Set.SearchApi == StringTable.Get(1503794410);
            if (flag2)
            {
                System.Diagnostics.Process.Start(StringTable.Get(1503794405) + Uri.EscapeDataString(text));
            }
            else
            {
                bool flag3 = config.Set.SearchApi == StringTable.Get(1503794375);
                if (flag3)
                {
                    System.Diagnostics.Process.Start(StringTable.Get(1503794386) + Uri.EscapeDataString(text));
                }
            }
        }
        else
        {
            bool flag4 = config.Set.SearchApi == StringTable.Get(1503794410);
            if (flag4)
            {
                System.Diagnostics.Process.Start(StringTable.Get(1503859183));
            }
            else
            {
                bool flag5 = config.Set.SearchApi == StringTable.Get(1503794375);
                if (flag5)
                {
                    System.Diagnostics.Process.Start(StringTable.Get(1503859148));
                }
            }
        }
    }

    public void ClearCellSelection()
    {
        tableHelper.clearCellSelection();
    }

    public void ClearAll()
    {
        SelectAll();
        Delete();
    }

    /// <summary>
    /// Replaces the whole body with the text converted by CharClassifier.ToDBC and rebuilt line by
    /// line by ReplaceWithText, so all formatting is dropped.
    /// </summary>
    public void ConvertDocumentText()
    {
        string text = GetBodyText();
        bool flag = text != null;
        if (flag)
        {
            ReplaceWithText(CharClassifier.ToDBC(text));
        }
    }

    public void SetCaption(string value)
    {
        caption = value;
    }

    public string GetCaption()
    {
        return caption;
    }

    /// <summary>
    /// Copies the selected text into an ExportContext and queues its ReadAloud on a pool thread,
    /// after setting the busy flag and speaker icons here on the UI thread. An empty selection does
    /// nothing.
    /// </summary>
    public void ReadSelectionAloud()
    {
        ExportContext context = new ExportContext();
        context.exportedHtml = GetSelectedText();
        bool flag = context.exportedHtml != string.Empty;
        if (flag)
        {
            SharedState.GetMainForm().IsBusy = true;
            SharedState.GetMainForm().HoverPanel.Image = IconFactory2.SpeakerIcon(Color.DodgerBlue);
            SharedState.GetMainForm().SecondaryIndicator.Image = IconFactory2.SpeakerIcon(Color.DodgerBlue);
            ThreadPool.QueueUserWorkItem(new WaitCallback(context.ReadAloud));
        }
    }

    private void OnReadAloudClick(object sender, EventArgs e)
    {
        ReadSelectionAloud();
    }

    private void OnConvertTextClick(object sender, EventArgs e)
    {
        ConvertDocumentText();
    }

    private void OnStopReadingClick(object sender, EventArgs e)
    {
        SharedState.GetMainForm().StopReading();
    }

    /// <summary>
    /// Reading aloud stops, as the context menu's stop item does.
    /// </summary>
    public void StopAction()
    {
        SharedState.GetMainForm().StopReading();
    }

    /// <summary>
    /// Clears the cell selection, removes two string-table values from the selected text, and
    /// passes the result as the value of the same command Paste uses.
    /// </summary>
    private void OnCopyCleanTextClick(object sender, EventArgs e)
    {
        tableHelper.clearCellSelection();
        IHTMLTxtRange range = GetSelectedTextRange();
        // range is null when there is no text selection.
        bool flag = range != null && range.text != null;
        if (flag)
        {
            browser.Document.ExecCommand(StringTable.Get(1503865975), false, range.text.Replace(StringTable.Get(1503809730), string.Empty).Replace(StringTable.Get(1503809754), string.Empty));
        }
    }

    /// <summary>
    /// The snapshot is pushed before the table helper changes the table, so Undo can go back to the
    /// state before it.
    /// </summary>
    private void OnThreeLineTableClick(object sender, EventArgs e)
    {
        undoHistory.Push(GetBodyHtml());
        tableHelper.Three_table();
        RaiseSelectionChanged();
    }

    /// <summary>
    /// For each table element whose attribute matches a value, ignoring case, clears its inline
    /// style. It then styles the first row in the whole document, not only in that table, whose
    /// attribute matches another value.
    /// </summary>
    public void HideLabelRows()
    {
        HtmlElementCollection tables = browser.Document.GetElementsByTagName(StringTable.Get(1503859232));
        for (int i = 0; i < tables.Count; i++)
        {
            bool flag = tables[i].GetAttribute(StringTable.Get(1503875862)).ToLower() == StringTable.Get(1503825061).ToLower();
            if (flag)
            {
                tables[i].Style = string.Empty;
                HtmlElementCollection rows = browser.Document.GetElementsByTagName(StringTable.Get(1503844677));
                for (int j = 0; j < rows.Count; j++)
                {
                    bool flag2 = rows[j].GetAttribute(StringTable.Get(1503875942)).ToLower() == StringTable.Get(1503875967).ToLower();
                    if (flag2)
                    {
                        rows[j].Style = StringTable.Get(1503859259);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a default name like SaveTableAs. Conversion runs only when the chosen file's
    /// extension equals a string-table value exactly, case included. The cleaned body markup is
    /// converted, an OK answer opens the result, and a converter failure shows an info message.
    /// </summary>
    public void ExportToWord()
    {
        SaveFileDialog dialog = new SaveFileDialog();
        string stamp = DateTime.Now.ToString(StringTable.Get(1503817842));
        string suffix = null;
        foreach (char c in stamp)
        {
            if (c != '/' && c != ':' && c != ' ')
            {
                suffix += c.ToString();
            }
        }
        dialog.Filter = StringTable.Get(1503875737);
        dialog.Title = StringTable.Get(1503819473);
        dialog.FileName = StringTable.Get(1503875834) + suffix;
        dialog.FilterIndex = 0;
        FormHelper.Prepare(this);
        bool flag = dialog.ShowDialog(this) == DialogResult.OK;
        if (flag)
        {
            string extension = Path.GetExtension(dialog.FileName);
            string shortName = Path.GetFileName(dialog.FileName);
            bool flag2 = extension != string.Empty;
            if (flag2)
            {
                if (extension == StringTable.Get(1503807135))
                {
                    tableHelper.clearCellSelection();
                    string fileName = dialog.FileName;
                    string html = HtmlBrowser.CleanForExport(browser.Document.Body.InnerHtml);
                    try
                    {
                        HtmlToWordConverter converter = new HtmlToWordConverter();
                        converter.ConvertHtmlToDocx(html, fileName);
                        bool flag3 = ShellExtensions.ConfirmOkCancel(shortName + StringTable.Get(1503875831));
                        if (flag3)
                        {
                            ShellExtensions.StartProcess(fileName);
                        }
                    }
                    catch (Exception)
                    {
                        ShellExtensions.ShowInfoMessage(StringTable.Get(1503875882));
                    }
                }
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        bool flag = disposing && components != null;
        if (flag)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the container, the status strip, the toolbar with find, undo and redo buttons, and
    /// the skinned context menu with its table and more submenus. All names and captions come from
    /// the string table. The Tags on the undo, redo, cut and paste items reuse command-name
    /// entries, and ApplyVisibilitySettings matches its entries against Tags.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlEditorControl));
        this.toolStripContainer = new ToolStripContainer();
        this.statusStrip = new StatusStrip();
        this.statusLabel = new ToolStripStatusLabel();
        this.toolStrip = new ToolStrip();
        this.findButton = new ToolStripButton();
        this.undoButton = new ToolStripButton();
        this.redoButton = new ToolStripButton();
        this.contextMenu = new DSkin.Controls.DSkinContextMenuStrip();
        this.copyAllMenuItem = new ToolStripMenuItem();
        this.tableMenuItem = new ToolStripMenuItem();
        this.deleteTableMenuItem = new ToolStripMenuItem();
        this.deleteRowsMenuItem = new ToolStripMenuItem();
        this.deleteColumnsMenuItem = new ToolStripMenuItem();
        this.mergeCellsMenuItem = new ToolStripMenuItem();
        this.unmergeCellsMenuItem = new ToolStripMenuItem();
        this.insertRowBeforeMenuItem = new ToolStripMenuItem();
        this.insertRowAfterMenuItem = new ToolStripMenuItem();
        this.insertColumnBeforeMenuItem = new ToolStripMenuItem();
        this.insertColumnAfterMenuItem = new ToolStripMenuItem();
        this.threeLineTableMenuItem = new ToolStripMenuItem();
        this.saveTableMenuItem = new ToolStripMenuItem();
        this.copyMenuItem = new ToolStripMenuItem();
        this.cutMenuItem = new ToolStripMenuItem();
        this.pasteMenuItem = new ToolStripMenuItem();
        this.selectAllMenuItem = new ToolStripMenuItem();
        this.searchMenuItem = new ToolStripMenuItem();
        this.moreMenuItem = new ToolStripMenuItem();
        this.readAloudMenuItem = new ToolStripMenuItem();
        this.convertTextMenuItem = new ToolStripMenuItem();
        this.stopReadingMenuItem = new ToolStripMenuItem();
        this.copyCleanTextMenuItem = new ToolStripMenuItem();
        this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
        this.toolStripContainer.TopToolStripPanel.SuspendLayout();
        this.toolStripContainer.SuspendLayout();
        this.statusStrip.SuspendLayout();
        this.toolStrip.SuspendLayout();
        ((Control)this.contextMenu).SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStripContainer
        // 
        this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
        this.toolStripContainer.ContentPanel.AutoScroll = true;
        this.toolStripContainer.ContentPanel.Size = new Size(577, 424);
        this.toolStripContainer.Dock = DockStyle.Fill;
        this.toolStripContainer.ImeMode = ImeMode.Hangul;
        this.toolStripContainer.Location = new Point(0, 0);
        this.toolStripContainer.Name = StringTable.Get(1503859201);
        this.toolStripContainer.Size = new Size(577, 471);
        this.toolStripContainer.TabIndex = 0;
        this.toolStripContainer.Text = StringTable.Get(1503859231);
        this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip);
        this.toolStripContainer.TopToolStripPanel.ImeMode = ImeMode.Disable;
        // 
        // statusStrip
        // 
        this.statusStrip.Dock = DockStyle.None;
        this.statusStrip.Items.AddRange(new ToolStripItem[]
        {
            this.statusLabel
        });
        this.statusStrip.Location = new Point(0, 0);
        this.statusStrip.Name = StringTable.Get(1503859321);
        this.statusStrip.Size = new Size(577, 22);
        this.statusStrip.TabIndex = 1;
        this.statusStrip.Text = StringTable.Get(1503859318);
        // 
        // statusLabel
        // 
        this.statusLabel.Name = StringTable.Get(1503859289);
        this.statusLabel.Size = new Size(56, 17);
        this.statusLabel.Text = StringTable.Get(1503848919);
        // 
        // toolStrip
        // 
        this.toolStrip.Dock = DockStyle.None;
        this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStrip.Items.AddRange(new ToolStripItem[]
        {
            this.findButton,
            this.undoButton,
            this.redoButton
        });
        this.toolStrip.Location = new Point(3, 0);
        this.toolStrip.Name = StringTable.Get(1503859373);
        this.toolStrip.RenderMode = ToolStripRenderMode.System;
        this.toolStrip.Size = new Size(72, 25);
        this.toolStrip.TabIndex = 0;
        this.toolStrip.Text = StringTable.Get(1503859376);
        // 
        // findButton
        // 
        this.findButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.findButton.Image = (Image)resources.GetObject(StringTable.Get(1503859329));
        this.findButton.ImageTransparentColor = Color.Magenta;
        this.findButton.Name = StringTable.Get(1503859349);
        this.findButton.Size = new Size(23, 22);
        this.findButton.Tag = StringTable.Get(1503859427);
        this.findButton.Text = StringTable.Get(1503800748);
        this.findButton.Click += new EventHandler(this.OnFindButtonClick);
        // 
        // undoButton
        // 
        this.undoButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.undoButton.Image = (Image)resources.GetObject(StringTable.Get(1503859454));
        this.undoButton.ImageTransparentColor = Color.Magenta;
        this.undoButton.Name = StringTable.Get(1503859394);
        this.undoButton.Size = new Size(23, 22);
        this.undoButton.Tag = StringTable.Get(1503866655);
        this.undoButton.Text = StringTable.Get(1503820070);
        this.undoButton.Click += new EventHandler(this.OnUndoButtonClick);
        // 
        // redoButton
        // 
        this.redoButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.redoButton.Image = (Image)resources.GetObject(StringTable.Get(1503859408));
        this.redoButton.ImageTransparentColor = Color.Magenta;
        this.redoButton.Name = StringTable.Get(1503859492);
        this.redoButton.Size = new Size(23, 22);
        this.redoButton.Tag = StringTable.Get(1503866730);
        this.redoButton.Text = StringTable.Get(1503820081);
        this.redoButton.Click += new EventHandler(this.OnRedoButtonClick);
        // 
        // contextMenu
        // 
        ((Control)this.contextMenu).AllowDrop = true;
        this.contextMenu.Arrow = Color.Black;
        this.contextMenu.Back = Color.White;
        this.contextMenu.BackRadius = 4;
        this.contextMenu.Base = Color.FromArgb(224, 224, 224);
        this.contextMenu.CheckedImage = null;
        this.contextMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        this.contextMenu.Fore = Color.Black;
        this.contextMenu.HoverFore = Color.Black;
        this.contextMenu.ItemAnamorphosis = true;
        this.contextMenu.ItemBorder = Color.Silver;
        this.contextMenu.ItemBorderShow = true;
        this.contextMenu.ItemHover = Color.Transparent;
        this.contextMenu.ItemPressed = Color.FromArgb(224, 224, 224);
        this.contextMenu.ItemRadius = 4;
        this.contextMenu.ItemRadiusStyle = DSkin.Common.RoundStyle.All;
        ((ToolStrip)this.contextMenu).Items.AddRange(new ToolStripItem[]
        {
            this.copyAllMenuItem,
            this.tableMenuItem,
            this.saveTableMenuItem,
            this.copyMenuItem,
            this.cutMenuItem,
            this.pasteMenuItem,
            this.selectAllMenuItem,
            this.searchMenuItem,
            this.moreMenuItem
        });
        this.contextMenu.ItemSplitter = Color.Transparent;
        ((Control)this.contextMenu).Name = StringTable.Get(1503808742);
        this.contextMenu.RadiusStyle = DSkin.Common.RoundStyle.All;
        ((Control)this.contextMenu).Size = new Size(125, 202);
        this.contextMenu.SkinAllColor = true;
        this.contextMenu.TitleAnamorphosis = false;
        this.contextMenu.TitleColor = Color.WhiteSmoke;
        this.contextMenu.TitleRadius = 4;
        this.contextMenu.TitleRadiusStyle = DSkin.Common.RoundStyle.All;
        // 
        // copyAllMenuItem
        // 
        this.copyAllMenuItem.Name = StringTable.Get(1503859506);
        this.copyAllMenuItem.Size = new Size(124, 22);
        this.copyAllMenuItem.Text = StringTable.Get(1503866369);
        this.copyAllMenuItem.Click += new EventHandler(this.OnCopyAllMenuClick);
        // 
        // tableMenuItem
        // 
        this.tableMenuItem.DropDownItems.AddRange(new ToolStripItem[]
        {
            this.deleteTableMenuItem,
            this.deleteRowsMenuItem,
            this.deleteColumnsMenuItem,
            this.mergeCellsMenuItem,
            this.unmergeCellsMenuItem,
            this.insertRowBeforeMenuItem,
            this.insertRowAfterMenuItem,
            this.insertColumnBeforeMenuItem,
            this.insertColumnAfterMenuItem,
            this.threeLineTableMenuItem
        });
        this.tableMenuItem.Name = StringTable.Get(1503859555);
        this.tableMenuItem.Size = new Size(124, 22);
        this.tableMenuItem.Text = StringTable.Get(1503866418);
        // 
        // deleteTableMenuItem
        // 
        this.deleteTableMenuItem.Name = StringTable.Get(1503859540);
        this.deleteTableMenuItem.Size = new Size(136, 22);
        this.deleteTableMenuItem.Text = StringTable.Get(1503859591);
        this.deleteTableMenuItem.Click += new EventHandler(this.OnDeleteTable);
        // 
        // deleteRowsMenuItem
        // 
        this.deleteRowsMenuItem.Name = StringTable.Get(1503859606);
        this.deleteRowsMenuItem.Size = new Size(136, 22);
        this.deleteRowsMenuItem.Text = StringTable.Get(1503859673);
        this.deleteRowsMenuItem.Click += new EventHandler(this.OnDeleteRows);
        // 
        // deleteColumnsMenuItem
        // 
        this.deleteColumnsMenuItem.Name = StringTable.Get(1503859754);
        this.deleteColumnsMenuItem.Size = new Size(136, 22);
        this.deleteColumnsMenuItem.Text = StringTable.Get(1503859741);
        this.deleteColumnsMenuItem.Click += new EventHandler(this.OnDeleteColumns);
        // 
        // mergeCellsMenuItem
        // 
        this.mergeCellsMenuItem.Name = StringTable.Get(1503859822);
        this.mergeCellsMenuItem.Size = new Size(136, 22);
        this.mergeCellsMenuItem.Text = StringTable.Get(1503859795);
        this.mergeCellsMenuItem.Click += new EventHandler(this.OnMergeCells);
        // 
        // unmergeCellsMenuItem
        // 
        this.unmergeCellsMenuItem.Name = StringTable.Get(1503859876);
        this.unmergeCellsMenuItem.Size = new Size(136, 22);
        this.unmergeCellsMenuItem.Text = StringTable.Get(1503859945);
        this.unmergeCellsMenuItem.Click += new EventHandler(this.OnUnmergeCells);
        // 
        // insertRowBeforeMenuItem
        // 
        this.insertRowBeforeMenuItem.Name = StringTable.Get(1503859962);
        this.insertRowBeforeMenuItem.Size = new Size(136, 22);
        this.insertRowBeforeMenuItem.Text = StringTable.Get(1503860015);
        this.insertRowBeforeMenuItem.Click += new EventHandler(this.OnInsertRowBefore);
        // 
        // insertRowAfterMenuItem
        // 
        this.insertRowAfterMenuItem.Name = StringTable.Get(1503860016);
        this.insertRowAfterMenuItem.Size = new Size(136, 22);
        this.insertRowAfterMenuItem.Text = StringTable.Get(1503860069);
        this.insertRowAfterMenuItem.Click += new EventHandler(this.OnInsertRowAfter);
        // 
        // insertColumnBeforeMenuItem
        // 
        this.insertColumnBeforeMenuItem.Name = StringTable.Get(1503860086);
        this.insertColumnBeforeMenuItem.Size = new Size(136, 22);
        this.insertColumnBeforeMenuItem.Text = StringTable.Get(1503860155);
        this.insertColumnBeforeMenuItem.Click += new EventHandler(this.OnInsertColumnBefore);
        // 
        // insertColumnAfterMenuItem
        // 
        this.insertColumnAfterMenuItem.Name = StringTable.Get(1503860108);
        this.insertColumnAfterMenuItem.Size = new Size(136, 22);
        this.insertColumnAfterMenuItem.Text = StringTable.Get(1503860209);
        this.insertColumnAfterMenuItem.Click += new EventHandler(this.OnInsertColumnAfter);
        // 
        // threeLineTableMenuItem
        // 
        this.threeLineTableMenuItem.Name = StringTable.Get(1503860162);
        this.threeLineTableMenuItem.Size = new Size(136, 22);
        this.threeLineTableMenuItem.Text = StringTable.Get(1503796461);
        this.threeLineTableMenuItem.Click += new EventHandler(this.OnThreeLineTableClick);
        // 
        // saveTableMenuItem
        // 
        this.saveTableMenuItem.Name = StringTable.Get(1503860273);
        this.saveTableMenuItem.Size = new Size(124, 22);
        this.saveTableMenuItem.Text = StringTable.Get(1503866384);
        this.saveTableMenuItem.Click += new EventHandler(this.OnSaveTableMenuClick);
        // 
        // copyMenuItem
        // 
        this.copyMenuItem.Name = StringTable.Get(1503860326);
        this.copyMenuItem.Size = new Size(124, 22);
        this.copyMenuItem.Text = StringTable.Get(1503820260);
        this.copyMenuItem.Click += new EventHandler(this.OnCopyMenuClick);
        // 
        // cutMenuItem
        // 
        this.cutMenuItem.Name = StringTable.Get(1503860393);
        this.cutMenuItem.Size = new Size(124, 22);
        this.cutMenuItem.Tag = StringTable.Get(1503865981);
        this.cutMenuItem.Text = StringTable.Get(1503804667);
        this.cutMenuItem.Click += new EventHandler(this.OnCutMenuClick);
        // 
        // pasteMenuItem
        // 
        this.pasteMenuItem.Name = StringTable.Get(1503860391);
        this.pasteMenuItem.Size = new Size(124, 22);
        this.pasteMenuItem.Tag = StringTable.Get(1503865975);
        this.pasteMenuItem.Text = StringTable.Get(1503815013);
        this.pasteMenuItem.Click += new EventHandler(this.OnPasteMenuClick);
        // 
        // selectAllMenuItem
        // 
        this.selectAllMenuItem.Name = StringTable.Get(1503792406);
        this.selectAllMenuItem.Size = new Size(124, 22);
        this.selectAllMenuItem.Text = StringTable.Get(1503804640);
        this.selectAllMenuItem.Click += new EventHandler(this.OnSelectAllMenuClick);
        // 
        // searchMenuItem
        // 
        this.searchMenuItem.Name = StringTable.Get(1503860407);
        this.searchMenuItem.Size = new Size(124, 22);
        this.searchMenuItem.Text = StringTable.Get(1503794335);
        this.searchMenuItem.Click += new EventHandler(this.OnSearchMenuClick);
        // 
        // moreMenuItem
        // 
        this.moreMenuItem.BackColor = Color.White;
        this.moreMenuItem.DropDownItems.AddRange(new ToolStripItem[]
        {
            this.readAloudMenuItem,
            this.convertTextMenuItem,
            this.stopReadingMenuItem,
            this.copyCleanTextMenuItem
        });
        this.moreMenuItem.Name = StringTable.Get(1503860359);
        this.moreMenuItem.Size = new Size(124, 22);
        this.moreMenuItem.Text = StringTable.Get(1503800678);
        // 
        // readAloudMenuItem
        // 
        this.readAloudMenuItem.Name = StringTable.Get(1503860468);
        this.readAloudMenuItem.Size = new Size(100, 22);
        this.readAloudMenuItem.Text = StringTable.Get(1503800652);
        this.readAloudMenuItem.Click += new EventHandler(this.OnReadAloudClick);
        // 
        // convertTextMenuItem
        // 
        this.convertTextMenuItem.Name = StringTable.Get(1503860513);
        this.convertTextMenuItem.Size = new Size(100, 22);
        this.convertTextMenuItem.Text = StringTable.Get(1503795442);
        this.convertTextMenuItem.Click += new EventHandler(this.OnConvertTextClick);
        // 
        // stopReadingMenuItem
        // 
        this.stopReadingMenuItem.Name = StringTable.Get(1503860496);
        this.stopReadingMenuItem.Size = new Size(100, 22);
        this.stopReadingMenuItem.Text = StringTable.Get(1503860559);
        this.stopReadingMenuItem.Click += new EventHandler(this.OnStopReadingClick);
        // 
        // copyCleanTextMenuItem
        // 
        this.copyCleanTextMenuItem.Name = StringTable.Get(1503860570);
        this.copyCleanTextMenuItem.Size = new Size(100, 22);
        this.copyCleanTextMenuItem.Text = StringTable.Get(1503860663);
        this.copyCleanTextMenuItem.Click += new EventHandler(this.OnCopyCleanTextClick);
        // 
        // HtmlEditorControl
        // 
        this.AutoScaleDimensions = new SizeF(6f, 12f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackgroundImageLayout = ImageLayout.None;
        this.Controls.Add(this.toolStripContainer);
        this.ImeMode = ImeMode.NoControl;
        this.Name = StringTable.Get(1503860610);
        this.Size = new Size(577, 471);
        this.Load += new EventHandler(this.OnControlLoad);
        this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
        this.toolStripContainer.BottomToolStripPanel.PerformLayout();
        this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
        this.toolStripContainer.TopToolStripPanel.PerformLayout();
        this.toolStripContainer.ResumeLayout(false);
        this.toolStripContainer.PerformLayout();
        this.statusStrip.ResumeLayout(false);
        this.statusStrip.PerformLayout();
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        ((Control)this.contextMenu).ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private sealed partial class ExportContext
    {
        /// <summary>
        /// Text to be read aloud, set by ReadSelectionAloud before ReadAloud is queued.
        /// </summary>
        public string exportedHtml;
    }

    /// <summary>
    /// Handled starts false, and RaiseStateValidating returns whatever value the handlers leave in
    /// it.
    /// </summary>
    public sealed class ValidatingEventArgs : EventArgs
    {
        public ValidatingEventArgs()
        {
            Handled = false;
        }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// Signature of the handlers for ContentChanged, which RaiseContentChanged invokes with a null
    /// sender.
    /// </summary>
    public delegate void ContentChangedHandler(object sender, EventArgs e);

    /// <summary>
    /// Signature of the handlers for SelectionChanged, which RaiseSelectionChanged invokes with a
    /// null sender.
    /// </summary>
    public delegate void SelectionChangedHandler(object sender, EventArgs e);
}
