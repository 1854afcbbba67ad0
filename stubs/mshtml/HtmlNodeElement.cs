// Stand-in for an MSHTML element (body, table, section, row, cell, script, base ...) over an
// HtmlAgilityPack node, with the members the editor, the table code and the Excel export call.
// Late-bound calls such as rows(j) or cells(k) return that collection's item, as IDispatch does.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using HtmlAgilityPack;

namespace mshtml
{
    public sealed class HtmlNodeElement : DynamicObject, IHTMLElement, IClassElement, ScriptElement, ITextRangeSource,
        EditorCore, RemovableTable, HTMLTableCell, IHTMLTableRow, RowInfo, IChildrenHost, DomTableElement, TableModel
    {
        private static readonly string[] Sections = { "thead", "tbody", "tfoot" };
        private static readonly string[] Blocks = { "p", "div", "tr", "li", "h1", "h2", "h3", "h4", "h5", "h6", "pre", "table" };
        private readonly DocumentHandle document;

        internal HtmlNodeElement(DocumentHandle document, HtmlNode node)
        {
            this.document = document;
            Node = node;
        }

        public HtmlNode Node { get; private set; }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            PropertyInfo property = GetType().GetProperty(binder.Name);
            IHTMLElementCollection collection = property == null ? null : property.GetValue(this, null) as IHTMLElementCollection;
            if (collection != null && args.Length == 1)
            {
                result = collection.item(args[0]);
                return true;
            }
            return base.TryInvokeMember(binder, args, out result);
        }

        internal static string TextOf(HtmlNode node)
        {
            StringBuilder text = new StringBuilder();
            AppendText(node, text);
            return text.ToString();
        }

        private static void AppendText(HtmlNode node, StringBuilder text)
        {
            foreach (HtmlNode child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Text)
                {
                    text.Append(WebUtility.HtmlDecode(((HtmlTextNode)child).Text));
                }
                else if (child.NodeType == HtmlNodeType.Element && child.Name != "script" && child.Name != "style")
                {
                    if (child.Name == "br" || (Blocks.Contains(child.Name) && text.Length > 0 && !text.ToString().EndsWith("\r\n")))
                    {
                        text.Append("\r\n");
                    }
                    AppendText(child, text);
                }
            }
        }

        private void SetChanged()
        {
            document.Changed();
        }

        private int GetSpan(string name)
        {
            int value;
            return int.TryParse(Node.GetAttributeValue(name, "1"), out value) && value > 0 ? value : 1;
        }

        private void SetAttribute(string name, object value)
        {
            Node.SetAttributeValue(name, Convert.ToString(value));
            SetChanged();
        }

        public IHTMLElement parentElement
        {
            get { return document.Wrap(Node.ParentNode); }
        }

        public string tagName
        {
            get { return Node.Name.ToUpperInvariant(); }
        }

        public string outerHTML
        {
            get { return Node.OuterHtml; }
        }

        public string innerHTML
        {
            get { return Node.InnerHtml; }
            set
            {
                Node.InnerHtml = value ?? string.Empty;
                DocumentHandle.NormalizeTables(Node);
                SetChanged();
            }
        }

        public string innerText
        {
            get { return TextOf(Node); }
            set
            {
                // Line breaks become br elements, as the renderer does.
                string[] lines = (value ?? string.Empty).Replace("\r\n", "\n").Split('\n');
                innerHTML = string.Join("<br>", lines.Select(WebUtility.HtmlEncode));
            }
        }

        public string InnerHtml
        {
            get { return innerHTML; }
            set { innerHTML = value; }
        }

        public string InnerText
        {
            get { return innerText; }
            set { innerText = value; }
        }

        public string className
        {
            get { return Node.GetAttributeValue("class", null); }
            set { SetAttribute("class", value); }
        }

        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }

        public string Href
        {
            get { return Node.GetAttributeValue("href", null); }
            set { SetAttribute("href", value); }
        }

        public string text
        {
            get { return WebUtility.HtmlDecode(Node.InnerHtml); }
            set { innerHTML = value; }
        }

        public string ContentEditable
        {
            get { return Node.GetAttributeValue("contenteditable", "inherit"); }
            set { SetAttribute("contenteditable", value); }
        }

        public bool Disabled
        {
            get { return Node.Attributes.Contains("disabled"); }
            set
            {
                if (value)
                {
                    SetAttribute("disabled", "disabled");
                }
                else
                {
                    Node.Attributes.Remove("disabled");
                }
            }
        }

        public string Scroll
        {
            get { return Node.GetAttributeValue("scroll", null); }
            set { SetAttribute("scroll", value); }
        }

        public object BackgroundColor
        {
            get { return Node.GetAttributeValue("bgcolor", null); }
            set { SetAttribute("bgcolor", value); }
        }

        public object TextColor
        {
            get { return Node.GetAttributeValue("text", null); }
            set { SetAttribute("text", value); }
        }

        public IHTMLStyle style
        {
            get { return new ElementStyle(this); }
        }

        public IPropertyBag Style
        {
            get { return new ElementStyle(this); }
        }

        // The stand-in lays nothing out.
        public int offsetWidth
        {
            get { return 0; }
        }

        public bool contains(IHTMLElement pChild)
        {
            HtmlNodeElement child = pChild as HtmlNodeElement;
            return child != null && child.Node.AncestorsAndSelf().Contains(Node);
        }

        /// <summary>
        /// Does nothing in this stub; MSHTML moves the input focus to the element.
        /// </summary>
        public void Focus()
        {
        }

        public IHTMLElementCollection GetElementsByTagName(string v)
        {
            return new ElementList(Node.Descendants().Where(n => n.NodeType == HtmlNodeType.Element && string.Equals(n.Name, v, StringComparison.OrdinalIgnoreCase)).Select(document.Wrap));
        }

        public IHTMLTxtRange CreateTextRange()
        {
            TextRange range = new TextRange(document, 0, 0);
            range.moveToElementText(this);
            return range;
        }

        public IHTMLDOMNode parentNode
        {
            get { return document.Wrap(Node.ParentNode); }
        }

        public IHTMLDOMNode removeChild(IHTMLDOMNode oldChild)
        {
            Node.RemoveChild(((HtmlNodeElement)oldChild).Node);
            SetChanged();
            return oldChild;
        }

        public IHTMLDOMNode removeNode(bool fDeep)
        {
            HtmlNode parent = Node.ParentNode;
            if (parent != null)
            {
                if (!fDeep)
                {
                    foreach (HtmlNode child in Node.ChildNodes.ToList())
                    {
                        child.Remove();
                        parent.InsertBefore(child, Node);
                    }
                }
                parent.RemoveChild(Node);
                SetChanged();
            }
            return this;
        }

        public IHTMLDOMNode ReplaceNode(RemovableTable replacement)
        {
            HtmlNode node = ((HtmlNodeElement)replacement).Node;
            Node.ParentNode.ReplaceChild(node, Node);
            SetChanged();
            return this;
        }

        // Table members: a table's rows are those of its own sections, not of nested tables.

        public IHTMLElementCollection rows
        {
            get { return new ElementList(RowNodes().Select(document.Wrap)); }
        }

        private List<HtmlNode> RowNodes()
        {
            if (Node.Name == "table")
            {
                return Node.Elements("thead").Concat(Node.Elements("tbody")).Concat(Node.Elements("tfoot")).SelectMany(s => s.Elements("tr")).ToList();
            }
            return Node.Elements("tr").ToList();
        }

        private List<HtmlNode> CellNodes()
        {
            return Node.ChildNodes.Where(n => n.Name == "td" || n.Name == "th").ToList();
        }

        private HtmlNode OwnerTable()
        {
            return Node.Ancestors("table").FirstOrDefault();
        }

        public IHTMLElementCollection Children
        {
            get { return rows; }
        }

        public IEnumerable Rows
        {
            get { return RowNodes().Select(document.Wrap).ToList(); }
        }

        public IHTMLElementCollection cells
        {
            get { return new ElementList(CellNodes().Select(document.Wrap)); }
        }

        public IEnumerable Cells
        {
            get { return CellNodes().Select(document.Wrap).ToList(); }
        }

        public int rowIndex
        {
            get
            {
                HtmlNode table = OwnerTable();
                return table == null ? -1 : document.Wrap(table).RowNodes().IndexOf(Node);
            }
        }

        public int RowIndex
        {
            get { return rowIndex; }
        }

        public int cellIndex
        {
            get { return Node.ParentNode == null ? -1 : document.Wrap(Node.ParentNode).CellNodes().IndexOf(Node); }
        }

        public int colSpan
        {
            get { return GetSpan("colspan"); }
            set { SetAttribute("colspan", value); }
        }

        public int rowSpan
        {
            get { return GetSpan("rowspan"); }
            set { SetAttribute("rowspan", value); }
        }

        public object insertCell(int index = -1)
        {
            List<HtmlNode> cells = CellNodes();
            HtmlNode cell = Node.OwnerDocument.CreateElement("td");
            if (index < 0 || index >= cells.Count)
            {
                Node.AppendChild(cell);
            }
            else
            {
                Node.InsertBefore(cell, cells[index]);
            }
            SetChanged();
            return document.Wrap(cell);
        }

        public object insertRow(int index = -1)
        {
            List<HtmlNode> rows = RowNodes();
            HtmlNode row = Node.OwnerDocument.CreateElement("tr");
            if (index >= 0 && index < rows.Count)
            {
                rows[index].ParentNode.InsertBefore(row, rows[index]);
            }
            else if (rows.Count > 0)
            {
                rows[rows.Count - 1].ParentNode.AppendChild(row);
            }
            else
            {
                HtmlNode section = Node.Name == "table" ? Node.OwnerDocument.CreateElement("tbody") : Node;
                if (section != Node)
                {
                    Node.AppendChild(section);
                }
                section.AppendChild(row);
            }
            SetChanged();
            return document.Wrap(row);
        }

        public void deleteRow(int index = -1)
        {
            List<HtmlNode> rows = RowNodes();
            if (rows.Count > 0)
            {
                rows[index < 0 || index >= rows.Count ? rows.Count - 1 : index].Remove();
                SetChanged();
            }
        }

        /// <summary>
        /// The style attribute read and written one property at a time.
        /// </summary>
        private sealed class ElementStyle : IHTMLStyle, IPropertyBag
        {
            private readonly HtmlNodeElement element;

            public ElementStyle(HtmlNodeElement element)
            {
                this.element = element;
            }

            private string Get(string name)
            {
                foreach (string part in element.Node.GetAttributeValue("style", string.Empty).Split(';'))
                {
                    int colon = part.IndexOf(':');
                    if (colon > 0 && string.Equals(part.Substring(0, colon).Trim(), name, StringComparison.OrdinalIgnoreCase))
                    {
                        return part.Substring(colon + 1).Trim();
                    }
                }
                return null;
            }

            private void Set(string name, string value)
            {
                List<string> parts = element.Node.GetAttributeValue("style", string.Empty).Split(';')
                    .Where(p => p.Trim().Length > 0 && !string.Equals(p.Split(':')[0].Trim(), name, StringComparison.OrdinalIgnoreCase)).ToList();
                if (!string.IsNullOrEmpty(value))
                {
                    parts.Add(name + ": " + value);
                }
                element.SetAttribute("style", string.Join("; ", parts));
            }

            public string borderRight { get { return Get("border-right"); } set { Set("border-right", value); } }
            public string borderTop { get { return Get("border-top"); } set { Set("border-top", value); } }
            public string borderBottom { get { return Get("border-bottom"); } set { Set("border-bottom", value); } }
            public string borderLeft { get { return Get("border-left"); } set { Set("border-left", value); } }
            public string width { get { return Get("width"); } set { Set("width", value); } }
            public string Title { get { return Get("font-family"); } set { Set("font-family", value); } }
            public object Tag { get { return Get("font-size"); } set { Set("font-size", Convert.ToString(value)); } }
            public string Subject { get { return Get("font-weight"); } set { Set("font-weight", value); } }
            public string Author { get { return Get("font-style"); } set { Set("font-style", value); } }

            public bool IsReadOnly
            {
                get { return (Get("text-decoration") ?? string.Empty).Contains("underline"); }
            }
        }
    }

    /// <summary>
    /// A live-at-creation list of stand-in elements.
    /// </summary>
    public sealed class ElementList : IHTMLElementCollection
    {
        private readonly List<HtmlNodeElement> items;

        /// <summary>
        /// The items are copied here, so later DOM changes never show in the list; MSHTML
        /// collections are live.
        /// </summary>
        public ElementList(IEnumerable<HtmlNodeElement> items)
        {
            this.items = items.ToList();
        }

        public int length
        {
            get { return items.Count; }
        }

        public object this[int index]
        {
            get { return item(index); }
        }

        public object tags(object tagName)
        {
            return new ElementList(items.Where(e => string.Equals(e.Node.Name, Convert.ToString(tagName), StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// The index argument is ignored and a string gives only the first match; MSHTML returns a
        /// collection when several elements share the id or name, and uses index to pick one of
        /// them.
        /// </summary>
        public dynamic item(object name, object index = null)
        {
            // A number picks by position (null past the end); a string picks by id or name.
            if (name is int || name is short || name is long)
            {
                int position = Convert.ToInt32(name);
                return position >= 0 && position < items.Count ? items[position] : null;
            }
            string key = Convert.ToString(name);
            return items.FirstOrDefault(e => e.Node.Id == key || e.Node.GetAttributeValue("name", null) == key);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
