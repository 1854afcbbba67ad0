// Stand-in for the MSHTML interop interfaces the editor, the page view and the table and Excel
// code cast to (the renderer behind WebBrowser, which Mono lacks). Only the members those files
// call are declared; DocumentHandle and HtmlNodeElement implement them over HtmlAgilityPack.

using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
    public interface IHtmlDocument
    {
        IHTMLElement Body { get; }
        IStatusSource Selection { get; }
        StyleSheetCollection StyleSheets { get; }
        IHTMLElementCollection All { get; }
        void Write(params object[] psarray);
        ILabelHolder CreateStyleSheet(string bstrHref, int lIndex);
        bool QueryCommandSupported(string cmdID);
        bool QueryCommandEnabled(string cmdID);
        bool QueryCommandState(string cmdID);
        bool ExecCommand(string cmdID, bool showUI, object value);
    }

    public interface DocumentAccess : IHtmlDocument
    {
        IHTMLElement CreateElement(string eTag);
        IHTMLWindow2 ParentWindow { get; }
        object QueryCommandValue(string cmdID);
    }

    public interface IHTMLWindow2
    {
        IDocumentNode Event { get; }
    }

    public interface IDocumentNode
    {
        bool CtrlKey { get; }
        int KeyCode { get; }
        object ReturnValue { get; set; }
    }

    public interface IStatusSource
    {
        string Status { get; }
        object GetSource();
    }

    public interface IHTMLControlRange
    {
        int length { get; }
        IHTMLElement item(int index);
        IHTMLElement commonParentElement();
    }

    public interface StyleSheetCollection
    {
        object Item(ref object pvarIndex);
    }

    public interface ILabelHolder
    {
        string Label { get; set; }
    }

    public interface IHTMLRuleStyle
    {
        string fontFamily { get; set; }
        string fontSize { get; set; }
        string color { get; set; }
        string textIndent { get; set; }
        string textAlign { get; set; }
        string cursor { get; set; }
    }

    public interface IHTMLStyle
    {
        string borderRight { get; set; }
        string borderTop { get; set; }
        string borderBottom { get; set; }
        string borderLeft { get; set; }
        string width { get; set; }
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
        object tags(object tagName);
        dynamic item(object name, object index = null);
    }

    public interface IHTMLElement
    {
        IHTMLElement parentElement { get; }
        string tagName { get; }
        string outerHTML { get; }
        string innerText { get; set; }
        string className { get; set; }
        IHTMLStyle style { get; }
        int offsetWidth { get; }
        bool contains(IHTMLElement pChild);
    }

    public interface IClassElement
    {
        string ClassName { get; set; }
    }

    public interface ScriptElement
    {
        string Href { get; set; }
        string text { get; set; }
    }

    public interface ITextRangeSource
    {
        IHTMLTxtRange CreateTextRange();
    }

    public interface IPropertyBag
    {
        string Title { get; set; }
        object Tag { get; set; }
        string Subject { get; set; }
        string Author { get; set; }
        bool IsReadOnly { get; }
    }

    public interface EditorCoreAccess
    {
        string InnerHtml { get; set; }
        string InnerText { get; set; }
        string ContentEditable { get; set; }
        bool Disabled { get; set; }
        string Scroll { get; set; }
        IPropertyBag Style { get; }
        object BackgroundColor { get; set; }
        object TextColor { get; set; }
        void Focus();
        IHTMLElementCollection GetElementsByTagName(string v);
    }

    public interface EditorCore : EditorCoreAccess
    {
    }

    public interface IHTMLDOMNode
    {
        IHTMLDOMNode parentNode { get; }
        IHTMLDOMNode removeChild(IHTMLDOMNode oldChild);
    }

    public interface RemovableTable : IHTMLDOMNode
    {
        IHTMLDOMNode removeNode(bool fDeep);
        IHTMLDOMNode ReplaceNode(RemovableTable replacement);
    }

    public interface IHTMLTableCell
    {
        int cellIndex { get; }
        int colSpan { get; set; }
        int rowSpan { get; set; }
    }

    public interface HTMLTableCell : IHTMLTableCell
    {
        string innerHTML { get; set; }
    }

    public interface IHTMLTableRow
    {
        IHTMLElementCollection cells { get; }
        int rowIndex { get; }
        object insertCell(int index = -1);
    }

    public interface IChildrenHost
    {
        IHTMLElementCollection Children { get; }
        object insertRow(int index = -1);
        void deleteRow(int index = -1);
    }

    public interface DomTableElement
    {
    }

    public interface RowInfo
    {
        IEnumerable Cells { get; }
        int RowIndex { get; }
    }

    public interface TableModel
    {
        IEnumerable Rows { get; }
    }

    public interface ICommandTarget
    {
        int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, ref object pvaIn, ref object pvaOut);
    }

    public static class CommandGroups
    {
        // CGID_MSHTML, the command group of the MSHTML editing commands.
        public static Guid Mshtml = new Guid("DE4BA900-59CA-11CF-9592-444553540000");
    }

    [Guid("3050F5F9-98B5-11CF-BB82-00AA00BDCE0B"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IContainerBase
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OwningDoc([MarshalAs(UnmanagedType.Interface)] out IHtmlDocument ppDoc);
    }

    [Guid("3050F64A-98B5-11CF-BB82-00AA00BDCE0B"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChangeSink
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Notify();
    }
}
