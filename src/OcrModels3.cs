/*
 * Plain data types for an OCR analysis response, nested inside OcrModels3. AnalysisResponse is the
 * root: it pairs an error code with a PageResult, which holds the page orientation, a list of
 * TableInfo and a list of region strings. Each TableInfo holds TableCell entries, each cell holds
 * TextLine entries, and each line holds TextWord entries, so text is reached by walking response,
 * page, table, cell, line, word in that order. Every scalar, including row and column counts and
 * ranges, is stored as a string, and no list is created by these classes, so each stays null until
 * assigned.
 */
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Only a container for the nested types; its empty constructor sets no state.
/// </summary>
internal sealed class OcrModels3
{
    // Methods
    public OcrModels3()
    {
    }

    // Nested Types
    public sealed class TableCell
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _boundingBox;
        /// <summary>
        /// The row range is kept as the raw string it was given; nothing here parses or checks it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _rowRange;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _colRange;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _dir;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _lang;
        /// <summary>
        /// Not initialized by the constructor, so lines is null until a list is assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TextLine> _lines;

        // Methods
        public TableCell()
        {
        }

        // Properties
        public string boundingBox
        {
            get
            {
                return this._boundingBox;
            }
            set
            {
                this._boundingBox = value;
            }
        }

        /// <summary>
        /// Plain pass-through accessors; any string, including null, is accepted without checks.
        /// </summary>
        public string rowRange
        {
            get
            {
                return this._rowRange;
            }
            set
            {
                this._rowRange = value;
            }
        }

        public string colRange
        {
            get
            {
                return this._colRange;
            }
            set
            {
                this._colRange = value;
            }
        }

        public string dir
        {
            get
            {
                return this._dir;
            }
            set
            {
                this._dir = value;
            }
        }

        public string lang
        {
            get
            {
                return this._lang;
            }
            set
            {
                this._lang = value;
            }
        }

        /// <summary>
        /// The getter hands back the same list held in the field, so adding to it changes this cell
        /// directly.
        /// </summary>
        public List<TextLine> lines
        {
            get
            {
                return this._lines;
            }
            set
            {
                this._lines = value;
            }
        }
    }

    /// <summary>
    /// One recognized line of text, with its bounding box, its words and its full text. The text
    /// and words are separate fields, and nothing here keeps them consistent with each other.
    /// </summary>
    public sealed class TextLine
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _boundingBox;
        /// <summary>
        /// Null until set, like the other list fields in these types.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TextWord> _words;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _text;

        // Methods
        public TextLine()
        {
        }

        // Properties
        public string boundingBox
        {
            get
            {
                return this._boundingBox;
            }
            set
            {
                this._boundingBox = value;
            }
        }

        public List<TextWord> words
        {
            get
            {
                return this._words;
            }
            set
            {
                this._words = value;
            }
        }

        public string text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }
    }

    /// <summary>
    /// Results for one page. Regions are kept as plain strings, unlike tables, which carry full
    /// cell, line and word structure.
    /// </summary>
    public sealed class PageResult
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _orientation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TableInfo> _tables;
        /// <summary>
        /// A null regions list and an empty one are both possible and are not distinguished here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<string> _regions;

        // Methods
        public PageResult()
        {
        }

        // Properties
        public string orientation
        {
            get
            {
                return this._orientation;
            }
            set
            {
                this._orientation = value;
            }
        }

        public List<TableInfo> tables
        {
            get
            {
                return this._tables;
            }
            set
            {
                this._tables = value;
            }
        }

        public List<string> regions
        {
            get
            {
                return this._regions;
            }
            set
            {
                this._regions = value;
            }
        }
    }

    /// <summary>
    /// One detected table with its bounding box, cells and row and column counts. The counts are
    /// strings and are not compared with the number of cells held.
    /// </summary>
    public sealed class TableInfo
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _boundingBox;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TableCell> _cells;
        /// <summary>
        /// Stored as text, so callers must parse it before using it as a number.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _rowNum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _colNum;

        // Methods
        public TableInfo()
        {
        }

        // Properties
        public string boundingBox
        {
            get
            {
                return this._boundingBox;
            }
            set
            {
                this._boundingBox = value;
            }
        }

        /// <summary>
        /// Cells are kept in whatever order they were added; rowRange and colRange on each cell say
        /// where it sits.
        /// </summary>
        public List<TableCell> cells
        {
            get
            {
                return this._cells;
            }
            set
            {
                this._cells = value;
            }
        }

        public string rowNum
        {
            get
            {
                return this._rowNum;
            }
            set
            {
                this._rowNum = value;
            }
        }

        public string colNum
        {
            get
            {
                return this._colNum;
            }
            set
            {
                this._colNum = value;
            }
        }
    }

    /// <summary>
    /// The root of a response. The error code and the page result are independent fields, so a
    /// response can carry either, both or neither.
    /// </summary>
    public sealed class AnalysisResponse
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _errorCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PageResult _result;

        // Methods
        public AnalysisResponse()
        {
        }

        // Properties
        public string errorCode
        {
            get
            {
                return this._errorCode;
            }
            set
            {
                this._errorCode = value;
            }
        }

        /// <summary>
        /// The only property here named in Pascal case; the other properties start lowercase.
        /// </summary>
        public PageResult Result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
    }

    /// <summary>
    /// The smallest unit of recognized text: one word and its bounding box.
    /// </summary>
    public sealed class TextWord
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _boundingBox;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _word;

        // Methods
        public TextWord()
        {
        }

        // Properties
        public string boundingBox
        {
            get
            {
                return this._boundingBox;
            }
            set
            {
                this._boundingBox = value;
            }
        }

        /// <summary>
        /// Returns exactly what was assigned, with no trimming or null handling.
        /// </summary>
        public string word
        {
            get
            {
                return this._word;
            }
            set
            {
                this._word = value;
            }
        }
    }
}
