// Stand-in for the MSHTML document (HTMLDocument) behind WebBrowser, which Mono lacks: a DOM from
// HtmlAgilityPack with the members the editor, the table code and the Excel export call. It has no
// layout and runs no script. Editing commands: SelectAll, Unselect, Delete, Copy, Cut and Paste
// (the DOM makes them plain); every other command reports itself unsupported.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using HtmlAgilityPack;

namespace mshtml
{
    public class DocumentHandle : DocumentAccess, ICommandTarget, IMarkupContainer2
    {
        private static readonly string[] Commands = { "selectall", "unselect", "delete", "copy", "cut", "paste" };
        private readonly Dictionary<HtmlNode, HtmlNodeElement> elements = new Dictionary<HtmlNode, HtmlNodeElement>();
        private readonly Dictionary<uint, IChangeSink> sinks = new Dictionary<uint, IChangeSink>();
        private SynchronizationContext notifyContext;
        private uint nextCookie = 1;
        private bool notifyPending;
        internal TextRange selected;

        public DocumentHandle()
        {
            Load(string.Empty);
        }

        public HtmlAgilityPack.HtmlDocument Dom { get; private set; }

        /// <summary>
        /// Replaces the whole document with the markup, as loading a page does. An html, head and
        /// body element are always present afterwards, and every table row sits in a section.
        /// </summary>
        public void Load(string html)
        {
            HtmlAgilityPack.HtmlDocument dom = new HtmlAgilityPack.HtmlDocument();
            dom.LoadHtml(html ?? string.Empty);
            HtmlNode root = dom.DocumentNode.Element("html");
            if (root == null)
            {
                root = dom.CreateElement("html");
                List<HtmlNode> content = dom.DocumentNode.ChildNodes.ToList();
                dom.DocumentNode.RemoveAllChildren();
                dom.DocumentNode.AppendChild(root);
                foreach (HtmlNode node in content)
                {
                    root.AppendChild(node);
                }
            }
            HtmlNode head = root.Element("head");
            HtmlNode body = root.Element("body");
            if (body == null)
            {
                body = dom.CreateElement("body");
                foreach (HtmlNode node in root.ChildNodes.Where(n => n != head).ToList())
                {
                    node.Remove();
                    body.AppendChild(node);
                }
                root.AppendChild(body);
            }
            if (head == null)
            {
                root.PrependChild(dom.CreateElement("head"));
            }
            Dom = dom;
            elements.Clear();
            selected = null;
            NormalizeTables(dom.DocumentNode);
            Changed();
        }

        internal static void NormalizeTables(HtmlNode scope)
        {
            foreach (HtmlNode table in scope.DescendantsAndSelf("table").ToList())
            {
                List<HtmlNode> loose = table.ChildNodes.Where(n => n.Name == "tr").ToList();
                if (loose.Count > 0)
                {
                    HtmlNode section = table.OwnerDocument.CreateElement("tbody");
                    table.InsertBefore(section, loose[0]);
                    foreach (HtmlNode row in loose)
                    {
                        row.Remove();
                        section.AppendChild(row);
                    }
                }
            }
        }

        internal HtmlNodeElement Wrap(HtmlNode node)
        {
            if (node == null || node.NodeType != HtmlNodeType.Element)
            {
                return null;
            }
            HtmlNodeElement element;
            if (!elements.TryGetValue(node, out element))
            {
                element = new HtmlNodeElement(this, node);
                elements.Add(node, element);
            }
            return element;
        }

        internal HtmlNode BodyNode
        {
            get { return Dom.DocumentNode.Element("html").Element("body"); }
        }

        /// <summary>
        /// Tells every registered change sink, once, after the current message is handled (at
        /// once where there is no message loop).
        /// </summary>
        internal void Changed()
        {
            if (sinks.Count == 0 || notifyPending)
            {
                return;
            }
            if (notifyContext == null)
            {
                NotifySinks(null);
                return;
            }
            notifyPending = true;
            notifyContext.Post(NotifySinks, null);
        }

        private void NotifySinks(object state)
        {
            notifyPending = false;
            foreach (IChangeSink sink in sinks.Values.ToList())
            {
                sink.Notify();
            }
        }

        public IHTMLElement Body
        {
            get { return Wrap(BodyNode); }
        }

        public IStatusSource Selection
        {
            get { return new SelectionObject(this); }
        }

        public StyleSheetCollection StyleSheets
        {
            get { return new StyleSheetList(this); }
        }

        public IHTMLElementCollection All
        {
            get { return new ElementList(Dom.DocumentNode.Descendants().Where(n => n.NodeType == HtmlNodeType.Element).Select(Wrap)); }
        }

        public IHTMLWindow2 ParentWindow
        {
            get { return new Window(); }
        }

        public void Write(params object[] psarray)
        {
            Load(string.Concat(psarray));
        }

        /// <summary>
        /// The href and index are ignored in this stub: an empty style element is always added last
        /// in the head, whereas MSHTML loads a linked sheet from bstrHref and places the new sheet
        /// at lIndex.
        /// </summary>
        public ILabelHolder CreateStyleSheet(string bstrHref, int lIndex)
        {
            HtmlNode style = Dom.CreateElement("style");
            Dom.DocumentNode.Element("html").Element("head").AppendChild(style);
            return new StyleSheet(style);
        }

        public IHTMLElement CreateElement(string eTag)
        {
            return Wrap(Dom.CreateElement(eTag));
        }

        public bool QueryCommandSupported(string cmdID)
        {
            return Commands.Contains((cmdID ?? string.Empty).ToLowerInvariant());
        }

        /// <summary>
        /// Enabled whenever the command is supported, whatever the selection; MSHTML also reports,
        /// for example, copy as disabled when nothing is selected.
        /// </summary>
        public bool QueryCommandEnabled(string cmdID)
        {
            return QueryCommandSupported(cmdID);
        }

        /// <summary>
        /// Always false in this stub; MSHTML reports the current state, such as whether the
        /// selection is bold.
        /// </summary>
        public bool QueryCommandState(string cmdID)
        {
            return false;
        }

        /// <summary>
        /// Always null in this stub; MSHTML returns the command's current value, such as the font
        /// name at the selection.
        /// </summary>
        public object QueryCommandValue(string cmdID)
        {
            return null;
        }

        public bool ExecCommand(string cmdID, bool showUI, object value)
        {
            TextRange range = selected ?? new TextRange(this, 0, 0);
            switch ((cmdID ?? string.Empty).ToLowerInvariant())
            {
                case "selectall":
                    selected = new TextRange(this, 0, TextRange.Length(this));
                    return true;
                case "unselect":
                    selected = null;
                    return true;
                case "delete":
                    range.pasteHTML(string.Empty);
                    selected = range;
                    return true;
                case "copy":
                    if (range.text.Length > 0)
                    {
                        System.Windows.Forms.Clipboard.SetText(range.text);
                    }
                    return true;
                case "cut":
                    if (range.text.Length > 0)
                    {
                        System.Windows.Forms.Clipboard.SetText(range.text);
                        range.pasteHTML(string.Empty);
                        selected = range;
                    }
                    return true;
                // Only plain text is pasted in this stub, unlike MSHTML, which also pastes HTML
                // from the clipboard.
                case "paste":
                    range.text = System.Windows.Forms.Clipboard.GetText();
                    selected = range;
                    return true;
            }
            return false;
        }

        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, ref object pvaIn, ref object pvaOut)
        {
            // OLECMDERR_E_NOTSUPPORTED: the stand-in has no command-target commands.
            return unchecked((int)0x80040100);
        }

        public void OwningDoc(out IHtmlDocument ppDoc)
        {
            ppDoc = this;
        }

        [SpecialName]
        public void ReservedSlot12()
        {
        }

        public void RegisterForDirtyRange(IChangeSink pChangeSink, out uint pdwCookie)
        {
            notifyContext = SynchronizationContext.Current;
            pdwCookie = nextCookie++;
            sinks.Add(pdwCookie, pChangeSink);
        }

        public void UnRegisterForDirtyRange(uint dwCookie)
        {
            sinks.Remove(dwCookie);
        }

        private sealed class SelectionObject : IStatusSource
        {
            private readonly DocumentHandle document;

            public SelectionObject(DocumentHandle document)
            {
                this.document = document;
            }

            public string Status
            {
                get { return document.selected == null || document.selected.text.Length == 0 ? "None" : "Text"; }
            }

            public object GetSource()
            {
                return document.selected == null ? new TextRange(document, 0, 0) : document.selected.duplicate();
            }
        }

        private sealed class StyleSheet : ILabelHolder
        {
            private readonly HtmlNode node;

            public StyleSheet(HtmlNode node)
            {
                this.node = node;
            }

            public string Label
            {
                get { return node.InnerHtml; }
                set { node.InnerHtml = value; }
            }
        }

        private sealed class StyleSheetList : StyleSheetCollection
        {
            private readonly DocumentHandle document;

            public StyleSheetList(DocumentHandle document)
            {
                this.document = document;
            }

            public object Item(ref object pvarIndex)
            {
                List<HtmlNode> styles = document.Dom.DocumentNode.Descendants("style").ToList();
                int index = Convert.ToInt32(pvarIndex);
                return index >= 0 && index < styles.Count ? new StyleSheet(styles[index]) : null;
            }
        }

        private sealed class Window : IHTMLWindow2
        {
            // No script event is ever in progress in the stand-in.
            public IDocumentNode Event
            {
                get { return null; }
            }
        }
    }
}
