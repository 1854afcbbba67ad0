using System;
using System.Linq;
using System.Windows.Forms;
using mshtml;

namespace WinHtmlEditor.Table
{
    /// <summary>
    /// Lookups from an element to its cell, row and table, the cell groups and the selected-cell
    /// highlight used by TableHelp.
    /// </summary>
    public static class TableLogicUtils
    {
        private const string SelectedClassPrefix = "cell_selected_";

        /// <summary>
        /// The table holding the element, or the element itself when it is a table; null outside
        /// a table.
        /// </summary>
        public static HtmlElement GetTable(HtmlElement element)
        {
            while (element != null && !string.Equals(element.TagName, "TABLE", StringComparison.OrdinalIgnoreCase))
            {
                element = element.Parent;
            }
            return element;
        }

        public static bool IsTableCell(HtmlElement element)
        {
            return element != null && (string.Equals(element.TagName, "TD", StringComparison.OrdinalIgnoreCase) || string.Equals(element.TagName, "TH", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Drops the browser's own text selection, so dragging over cells shows only the cell
        /// highlight.
        /// </summary>
        public static void RemoveDefaultSelection(WebBrowser browser)
        {
            if (browser.Document != null)
            {
                browser.Document.ExecCommand("Unselect", false, null);
            }
        }

        private static IHTMLElement GetParent(IHTMLElement element, params string[] tagNames)
        {
            while (element != null && !tagNames.Contains(element.tagName, StringComparer.OrdinalIgnoreCase))
            {
                element = element.parentElement;
            }
            return element;
        }

        public static IHTMLTableCell GetParentCell(IHTMLElement element)
        {
            return GetParent(element, "TD", "TH") as IHTMLTableCell;
        }

        public static IHTMLTableRow GetParentRow(IHTMLElement element)
        {
            return GetParent(element, "TR") as IHTMLTableRow;
        }

        public static IChildrenHost GetParentTable(IHTMLElement element)
        {
            return GetParent(element, "TABLE") as IChildrenHost;
        }

        /// <summary>
        /// The part of the table a cell belongs to: header cells (TH) are on the left, data cells
        /// on the right; rows in THEAD are at the top, all others at the bottom. A plain table of
        /// TD cells is all "rbCells".
        /// </summary>
        public static string GetTableGroupName(HTMLTableCell cell)
        {
            var element = (IHTMLElement)cell;
            var left = string.Equals(element.tagName, "TH", StringComparison.OrdinalIgnoreCase);
            var section = element.parentElement == null ? null : element.parentElement.parentElement;
            var top = section != null && string.Equals(section.tagName, "THEAD", StringComparison.OrdinalIgnoreCase);
            return (left ? "l" : "r") + (top ? "t" : "b") + "Cells";
        }

        public static void ApplySelectedCellStyle(IHTMLElement element, string className)
        {
            RevertSelectedCellStyle(element);
            element.className = string.IsNullOrEmpty(element.className) ? className : element.className + " " + className;
        }

        public static void RevertSelectedCellStyle(IHTMLElement element)
        {
            if (!string.IsNullOrEmpty(element.className))
            {
                element.className = string.Join(" ", element.className.Split(' ').Where(c => c.Length > 0 && !c.StartsWith(SelectedClassPrefix)));
            }
        }

        public static void RemoveElement(IHTMLElement element)
        {
            ((RemovableTable)element).removeNode(true);
        }
    }
}
