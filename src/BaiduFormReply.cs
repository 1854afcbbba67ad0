/*
 * Data classes for a parsed table OCR reply, nested as page, then tables, then cells. An OcrPage
 * holds a list of FormTable, each FormTable's body holds FormCell entries, and each cell pairs its
 * recognised text with lists of column and row indexes.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

internal sealed class BaiduFormReply
{
    /// <summary>
    /// 坐标
    /// </summary>
    public sealed class FormCell
    {
        /// <summary>
        /// 列坐标：确定是在excel第几列，从图片左往右，依次递增
        /// </summary>
        private List<int> _column;
        /// <summary>
        /// 行坐标：确定是在excel的第几行，从图片上往下，依次递增
        /// </summary>
        private List<int> _row;
        /// <summary>
        /// 文本：识别出来的文字
        /// </summary>
        private string _word;

        /// <summary>
        /// Column positions are a list rather than a single index, so one cell can carry several
        /// column numbers.
        /// </summary>
        public List<int> column
        {
            get
            {
                return _column;
            }

            set
            {
                _column = value;
            }
        }

        /// <summary>
        /// Public name is Rows, but it reads and writes the _row field; the casing differs from
        /// column and body.
        /// </summary>
        public List<int> Rows
        {
            get
            {
                return _row;
            }

            set
            {
                _row = value;
            }
        }

        public string Word
        {
            get
            {
                return _word;
            }

            set
            {
                _word = value;
            }
        }
    }

    /// <summary>
    /// 表格
    /// </summary>
    public sealed class FormTable
    {
        /// <summary>
        /// 表格主体
        /// </summary>
        private List<FormCell> _body;

        /// <summary>
        /// Null until assigned; callers walking the tree must check each list before iterating.
        /// </summary>
        public List<FormCell> body
        {
            get
            {
                return _body;
            }

            set
            {
                _body = value;
            }
        }
    }

    /// <summary>
    /// OCR结果
    /// </summary>
    public sealed class OcrPage
    {
        /// <summary>
        /// 表格信息
        /// </summary>
        private List<FormTable> _Forms;

        /// <summary>
        /// An empty or null list means no table was recognised on the page.
        /// </summary>
        public List<FormTable> forms
        {
            get
            {
                return _Forms;
            }

            set
            {
                _Forms = value;
            }
        }
    }
}
