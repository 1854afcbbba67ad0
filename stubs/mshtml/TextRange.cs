// Stand-in for an MSHTML text range (IHTMLTxtRange) over the body of the stand-in document. Its
// ends are offsets into the body's text, the text nodes read in document order. It has no word or
// sentence breaking: "textedit" reaches the whole body and every other unit moves by characters.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using HtmlAgilityPack;

namespace mshtml
{
    /// <summary>
    /// Unlike MSHTML, where the unit "word" or "sentence" moves by words or sentences, every unit
    /// but "textedit" moves by single characters here.
    /// </summary>
    public sealed class TextRange : IHTMLTxtRange
    {
        private readonly DocumentHandle document;
        private int start;
        private int end;

        internal TextRange(DocumentHandle document, int start, int end)
        {
            this.document = document;
            this.start = start;
            this.end = end;
        }

        private sealed class Piece
        {
            public HtmlTextNode Node;
            public int Start;
            public string Text;
        }

        private static List<Piece> Pieces(DocumentHandle document)
        {
            List<Piece> pieces = new List<Piece>();
            int offset = 0;
            foreach (HtmlNode node in document.BodyNode.Descendants())
            {
                if (node.NodeType == HtmlNodeType.Text && !node.Ancestors().Any(a => a.Name == "script" || a.Name == "style"))
                {
                    string text = WebUtility.HtmlDecode(((HtmlTextNode)node).Text);
                    pieces.Add(new Piece { Node = (HtmlTextNode)node, Start = offset, Text = text });
                    offset += text.Length;
                }
            }
            return pieces;
        }

        internal static int Length(DocumentHandle document)
        {
            return Pieces(document).Sum(p => p.Text.Length);
        }

        private static string AllText(DocumentHandle document)
        {
            return string.Concat(Pieces(document).Select(p => p.Text));
        }

        private void Clamp()
        {
            int length = Length(document);
            start = Math.Max(0, Math.Min(start, length));
            end = Math.Max(start, Math.Min(end, length));
        }

        /// <summary>
        /// Gives only the range's text, HTML-encoded, with no element markup, unlike MSHTML, whose
        /// htmlText also carries the tags the range covers.
        /// </summary>
        public string htmlText
        {
            get { return WebUtility.HtmlEncode(text); }
        }

        public string text
        {
            get
            {
                Clamp();
                return AllText(document).Substring(start, end - start);
            }
            set { pasteHTML(WebUtility.HtmlEncode(value ?? string.Empty).Replace("\r\n", "<br>")); }
        }

        public IHTMLElement parentElement()
        {
            Clamp();
            List<Piece> inside = Pieces(document).Where(p => p.Start + p.Text.Length > start && p.Start < Math.Max(end, start + 1)).ToList();
            if (inside.Count == 0)
            {
                return document.Body;
            }
            HtmlNode common = inside[0].Node.ParentNode;
            while (!inside.All(p => p.Node.Ancestors().Contains(common)))
            {
                common = common.ParentNode;
            }
            return document.Wrap(common);
        }

        public IHTMLTxtRange duplicate()
        {
            return new TextRange(document, start, end);
        }

        [SpecialName]
        public void ReservedSlot13()
        {
        }

        public void collapse(bool Start = true)
        {
            if (Start)
            {
                end = start;
            }
            else
            {
                start = end;
            }
        }

        [SpecialName]
        public void ReservedSlot21()
        {
        }

        private int Measure(string unit, int count)
        {
            return string.Equals(unit, "textedit", StringComparison.OrdinalIgnoreCase) ? Math.Sign(count) * Length(document) : count;
        }

        public int move(string Unit, int Count = 1)
        {
            collapse(true);
            int before = start;
            start += Measure(Unit, Count);
            end = start;
            Clamp();
            end = start;
            return start - before;
        }

        public int moveStart(string Unit, int Count = 1)
        {
            int before = start;
            start += Measure(Unit, Count);
            if (start > end)
            {
                end = start;
            }
            Clamp();
            return start - before;
        }

        public int moveEnd(string Unit, int Count = 1)
        {
            int before = end;
            end += Measure(Unit, Count);
            if (end < start)
            {
                start = end;
            }
            Clamp();
            return end - before;
        }

        public void select()
        {
            Clamp();
            document.selected = new TextRange(document, start, end);
        }

        /// <summary>
        /// Replaces the range's text with the markup and collapses the range behind it.
        /// </summary>
        public void pasteHTML(string html)
        {
            Clamp();
            List<Piece> pieces = Pieces(document);
            HtmlNode fragment = document.Dom.CreateElement("span");
            fragment.InnerHtml = html ?? string.Empty;
            List<HtmlNode> inserted = fragment.ChildNodes.ToList();
            Piece first = pieces.FirstOrDefault(p => p.Start + p.Text.Length >= start && (p.Start + p.Text.Length > start || p.Text.Length == 0 || p == pieces.Last()));
            HtmlNode anchor;
            HtmlNode parent;
            if (first == null)
            {
                parent = document.BodyNode;
                anchor = null;
            }
            else
            {
                // The first text node keeps what precedes the range; what follows it goes after
                // the pasted nodes; text nodes wholly inside the range are emptied.
                foreach (Piece piece in pieces.Where(p => p != first && p.Start < end && p.Start + p.Text.Length > start))
                {
                    int from = Math.Max(start, piece.Start) - piece.Start;
                    int to = Math.Min(end, piece.Start + piece.Text.Length) - piece.Start;
                    piece.Node.Text = WebUtility.HtmlEncode(piece.Text.Remove(from, to - from));
                    // Elements the range emptied go too, up to the body or a parent of the paste.
                    HtmlNode emptied = piece.Node;
                    while (emptied.ParentNode != document.BodyNode && TextLength(emptied.ParentNode) == 0 && !first.Node.Ancestors().Contains(emptied.ParentNode))
                    {
                        emptied = emptied.ParentNode;
                    }
                    if (TextLength(emptied) == 0)
                    {
                        emptied.Remove();
                    }
                }
                int cut = start - first.Start;
                int cutEnd = Math.Min(end, first.Start + first.Text.Length) - first.Start;
                string after = first.Text.Substring(cutEnd);
                first.Node.Text = WebUtility.HtmlEncode(first.Text.Substring(0, cut));
                parent = first.Node.ParentNode;
                anchor = first.Node;
                if (after.Length > 0)
                {
                    HtmlNode rest = document.Dom.CreateTextNode(WebUtility.HtmlEncode(after));
                    parent.InsertAfter(rest, anchor);
                }
            }
            foreach (HtmlNode node in inserted)
            {
                node.Remove();
                if (anchor == null)
                {
                    parent.AppendChild(node);
                }
                else
                {
                    parent.InsertAfter(node, anchor);
                }
                anchor = node;
            }
            DocumentHandle.NormalizeTables(parent);
            start += inserted.Sum(n => n.NodeType == HtmlNodeType.Text ? WebUtility.HtmlDecode(n.InnerText).Length : TextRange.TextLength(n));
            end = start;
            document.Changed();
        }

        private static int TextLength(HtmlNode node)
        {
            return node.DescendantsAndSelf().Where(n => n.NodeType == HtmlNodeType.Text).Sum(n => WebUtility.HtmlDecode(((HtmlTextNode)n).Text).Length);
        }

        public void moveToElementText(IHTMLElement element)
        {
            HtmlNode node = ((HtmlNodeElement)element).Node;
            List<Piece> inside = Pieces(document).Where(p => p.Node.Ancestors().Contains(node)).ToList();
            if (inside.Count == 0)
            {
                Piece next = Pieces(document).FirstOrDefault(p => p.Node.StreamPosition > node.StreamPosition);
                start = end = next == null ? Length(document) : next.Start;
                return;
            }
            start = inside[0].Start;
            end = inside[inside.Count - 1].Start + inside[inside.Count - 1].Text.Length;
        }

        [SpecialName]
        public void ReservedSlot32()
        {
        }

        /// <summary>
        /// Searches forward from the range's start to its end, or to the end of the body when the
        /// range is collapsed. Flags: 2 whole word, 4 match case.
        /// </summary>
        public bool findText(string String, int Count = 1073741823, int Flags = 0)
        {
            Clamp();
            if (string.IsNullOrEmpty(String))
            {
                return false;
            }
            string all = AllText(document);
            int limit = start == end ? all.Length : end;
            StringComparison comparison = (Flags & 4) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int from = start;
            while (from <= limit - String.Length)
            {
                int found = all.IndexOf(String, from, limit - from, comparison);
                if (found < 0)
                {
                    return false;
                }
                bool word = (Flags & 2) == 0
                    || ((found == 0 || !char.IsLetterOrDigit(all[found - 1])) && (found + String.Length == all.Length || !char.IsLetterOrDigit(all[found + String.Length])));
                if (word)
                {
                    start = found;
                    end = found + String.Length;
                    return true;
                }
                from = found + 1;
            }
            return false;
        }

        [SpecialName]
        public void ReservedSlot43()
        {
        }

        public bool queryCommandSupported(string cmdID)
        {
            return document.QueryCommandSupported(cmdID);
        }

        public bool queryCommandEnabled(string cmdID)
        {
            return document.QueryCommandEnabled(cmdID);
        }

        public bool queryCommandState(string cmdID)
        {
            return document.QueryCommandState(cmdID);
        }

        [SpecialName]
        public void ReservedSlot52()
        {
        }

        public object queryCommandValue(string cmdID)
        {
            return document.QueryCommandValue(cmdID);
        }

        public bool execCommand(string cmdID, bool showUI = false, object value = null)
        {
            select();
            return document.ExecCommand(cmdID, showUI, value);
        }
    }
}
