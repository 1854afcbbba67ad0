// Stand-in for the System.Windows.Forms HtmlDocument, HtmlElement and HtmlElementCollection the
// editor reads from its browser: inside HtmlEditorControl these nested types take the place of
// the Windows Forms ones, over the stand-in MSHTML document of WebBrowserHost. The stand-in runs
// no script and raises no element events. It cannot read the tag names the program hides, so
// GetElementsByTagName(<hidden name>) finds nothing: an index past the collection's end answers
// with a new element of the looked-up name that the document made but that is in no page. The
// editor's head lookup (AddBaseHref, InvokeScriptWithBase) appends its element there, unseen.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using mshtml;

public sealed partial class HtmlEditorControl
{
    public sealed class HtmlDocument
    {
        private readonly DocumentHandle document;
        private readonly Dictionary<string, EventHandler> handlers = new Dictionary<string, EventHandler>();

        internal HtmlDocument(DocumentHandle document)
        {
            this.document = document;
        }

        public event HtmlElementEventHandler ContextMenuShowing;

        public object DomDocument
        {
            get { return document; }
        }

        public HtmlElement Body
        {
            get { return HtmlElement.From((HtmlNodeElement)document.Body); }
        }

        public HtmlElementCollection GetElementsByTagName(string tagName)
        {
            return new HtmlElementCollection(((ElementList)((DocumentAccess)document).All.tags(tagName)).Cast<HtmlNodeElement>(), () => CreateElement(tagName));
        }

        public HtmlElement CreateElement(string elementTag)
        {
            return HtmlElement.From((HtmlNodeElement)document.CreateElement(elementTag));
        }

        public void ExecCommand(string command, bool showUI, object value)
        {
            document.ExecCommand(command, showUI, value);
        }

        /// <summary>
        /// Handlers are kept but never called in this stub; Windows Forms calls them when the DOM
        /// event fires.
        /// </summary>
        public void AttachEventHandler(string eventName, EventHandler eventHandler)
        {
            EventHandler current;
            handlers.TryGetValue(eventName, out current);
            handlers[eventName] = current + eventHandler;
        }

        public object InvokeScript(string scriptName, object[] args)
        {
            // No script engine: as for a function the page does not define, nothing runs.
            return null;
        }
    }

    public sealed class HtmlElement
    {
        private readonly HtmlNodeElement element;

        private HtmlElement(HtmlNodeElement element)
        {
            this.element = element;
        }

        internal static HtmlElement From(HtmlNodeElement element)
        {
            return element == null ? null : new HtmlElement(element);
        }

        public event HtmlElementEventHandler DoubleClick;

        public event HtmlElementEventHandler MouseEnter;

        public event HtmlElementEventHandler MouseLeave;

        public object DomElement
        {
            get { return element; }
        }

        public string InnerText
        {
            get { return element.innerText; }
            set { element.innerText = value; }
        }

        public string InnerHtml
        {
            get { return element.innerHTML; }
            set { element.innerHTML = value; }
        }

        public string Style
        {
            get { return element.Node.GetAttributeValue("style", null); }
            set { element.Node.SetAttributeValue("style", value); }
        }

        public string GetAttribute(string attributeName)
        {
            return element.Node.GetAttributeValue(attributeName, string.Empty);
        }

        public HtmlElement AppendChild(HtmlElement newElement)
        {
            element.Node.AppendChild(newElement.element.Node);
            return newElement;
        }

        public object InvokeMember(string methodName)
        {
            // Calls the element's method of that name; as in Windows Forms, an unknown name gives
            // null.
            MethodInfo method = element.GetType().GetMethods().FirstOrDefault(m => string.Equals(m.Name, methodName, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == 0);
            return method == null ? null : method.Invoke(element, null);
        }

        public override bool Equals(object obj)
        {
            HtmlElement other = obj as HtmlElement;
            return other != null && other.element == element;
        }

        public override int GetHashCode()
        {
            return element.GetHashCode();
        }
    }

    public sealed class HtmlElementCollection
    {
        private readonly List<HtmlElement> items;
        private readonly Func<HtmlElement> createMissing;

        internal HtmlElementCollection(IEnumerable<HtmlNodeElement> elements, Func<HtmlElement> createMissing)
        {
            items = elements.Select(HtmlElement.From).ToList();
            this.createMissing = createMissing;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public HtmlElement this[int index]
        {
            get
            {
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return index < items.Count ? items[index] : createMissing();
            }
        }
    }
}
