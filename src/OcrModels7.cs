/*
 * Plain data holders: OcrResult2 holds a list of OcrTextDetection entries plus Data and RequestId
 * strings, and each OcrTextDetection holds four integer positions, Text, Type, an integer
 * Confidence, a Polygon of OcrPoint and an AdvancedInfo string. Every property simply reads or
 * writes its backing field, with no checks, conversions or defaults, so lists and strings stay
 * null until a caller assigns them. OcrModels7 itself keeps no state and only groups the three
 * nested types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// 表格数据
internal sealed class OcrModels7
{
    /// <summary>
    /// The outer class has no fields, so this constructor sets up nothing.
    /// </summary>
    public OcrModels7()
    {
    }

    /// <summary>
    /// ColTl, RowTl, ColBr and RowBr are stored as given; nothing compares them, so a detection may
    /// hold values in any order or of any sign.
    /// </summary>
    public sealed class OcrTextDetection
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int colTl;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int rowTl;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int colBr;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int rowBr;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string type;

        /// <summary>
        /// Confidence is an int with no enforced range.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int confidence;

        /// <summary>
        /// The polygon list starts null and nothing here creates it, so callers must check for null
        /// before enumerating it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<OcrPoint> polygon;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string advancedInfo;

        public OcrTextDetection()
        {
        }

        public int ColTl
        {
            get { return colTl; }
            set { colTl = value; }
        }

        public int RowTl
        {
            get { return rowTl; }
            set { rowTl = value; }
        }

        public int ColBr
        {
            get { return colBr; }
            set { colBr = value; }
        }

        public int RowBr
        {
            get { return rowBr; }
            set { rowBr = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Confidence
        {
            get { return confidence; }
            set { confidence = value; }
        }

        public List<OcrPoint> Polygon
        {
            get { return polygon; }
            set { polygon = value; }
        }

        public string AdvancedInfo
        {
            get { return advancedInfo; }
            set { advancedInfo = value; }
        }
    }

    /// 坐标
    public sealed class OcrPoint
    {
        /// <summary>
        /// A point whose properties are never set reads as (0, 0), since x and y keep their int
        /// defaults.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int x;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int y;

        public OcrPoint()
        {
        }

        public int X
        {
            get { return x; }
            set { x = value; }
        }

        public int Y
        {
            get { return y; }
            set { y = value; }
        }
    }

    /// 表格识别结果
    public sealed class OcrResult2
    {
        /// <summary>
        /// textDetections starts null rather than empty, so a result without an assigned list needs
        /// a null check before it is iterated.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<OcrTextDetection> textDetections;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string data;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string requestId;

        public OcrResult2()
        {
        }

        public List<OcrTextDetection> TextDetections
        {
            get { return textDetections; }
            set { textDetections = value; }
        }

        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public string RequestId
        {
            get { return requestId; }
            set { requestId = value; }
        }
    }
}
