/*
 * Plain data holders for a formula-recognition reply. FormulaResponse holds two lists:
 * formula_result of LocatedPhrase and words_result of WordResult. Each WordResult carries its
 * text, a BoundingBox and a chars list of CharacterItem entries, and each of those has its own
 * BoundingBox. No type here validates or computes anything: every property just reads or writes
 * its backing field, so strings, boxes and lists stay null and box numbers stay 0 until a caller
 * sets them. The mixed casing of the property names is the public shape of these types, so code
 * that matches members by name depends on that exact spelling.
 */
using System.Collections.Generic;
using System.Diagnostics;

internal sealed class BaiduFormulaReply
{
    public BaiduFormulaReply()
    {
    }

    public sealed class CharacterItem
    {
        /// <summary>
        /// Each backing field is hidden from debugger windows, so only the public property shows
        /// when a reply is inspected and no value appears twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string character;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BoundingBox characterLocation;

        public CharacterItem()
        {
        }

        /// <summary>
        /// Character keeps whatever string it is given; nothing limits it to one character, and
        /// null is stored as is.
        /// </summary>
        public string Character
        {
            get
            {
                return character;
            }
            set
            {
                character = value;
            }
        }

        public BoundingBox location
        {
            get
            {
                return characterLocation;
            }
            set
            {
                characterLocation = value;
            }
        }
    }

    /// <summary>
    /// A phrase with its box; this is the element type of FormulaResponse.formula_result.
    /// </summary>
    public sealed class LocatedPhrase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BoundingBox phraseLocation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string phraseWords;

        public LocatedPhrase()
        {
        }

        public BoundingBox location
        {
            get
            {
                return phraseLocation;
            }
            set
            {
                phraseLocation = value;
            }
        }

        public string words
        {
            get
            {
                return phraseWords;
            }
            set
            {
                phraseWords = value;
            }
        }
    }

    /// <summary>
    /// Four independent integers with no checks: width and height may be zero or negative, and
    /// nothing ties Left and Top to them.
    /// </summary>
    public sealed class BoundingBox
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int boxWidth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int boxTop;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int boxLeft;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int boxHeight;

        public BoundingBox()
        {
        }

        public int width
        {
            get
            {
                return boxWidth;
            }
            set
            {
                boxWidth = value;
            }
        }

        public int Top
        {
            get
            {
                return boxTop;
            }
            set
            {
                boxTop = value;
            }
        }

        public int Left
        {
            get
            {
                return boxLeft;
            }
            set
            {
                boxLeft = value;
            }
        }

        public int height
        {
            get
            {
                return boxHeight;
            }
            set
            {
                boxHeight = value;
            }
        }
    }

    /// <summary>
    /// One recognized word: words is the whole text, location is its box, and chars is the
    /// per-character breakdown. The list is stored by reference, so later changes to it are seen
    /// through chars.
    /// </summary>
    public sealed class WordResult
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<BaiduFormulaReply.CharacterItem> wordChars;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BoundingBox wordLocation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string wordText;

        public WordResult()
        {
        }

        public List<BaiduFormulaReply.CharacterItem> chars
        {
            get
            {
                return wordChars;
            }
            set
            {
                wordChars = value;
            }
        }

        public BoundingBox location
        {
            get
            {
                return wordLocation;
            }
            set
            {
                wordLocation = value;
            }
        }

        public string words
        {
            get
            {
                return wordText;
            }
            set
            {
                wordText = value;
            }
        }
    }

    /// <summary>
    /// Each list is set independently and may be null or empty; a foreach over a null list throws,
    /// so readers check both lists first.
    /// </summary>
    public sealed class FormulaResponse
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<BaiduFormulaReply.LocatedPhrase> formulaResult;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<BaiduFormulaReply.WordResult> wordsResult;

        public FormulaResponse()
        {
        }

        public List<BaiduFormulaReply.LocatedPhrase> formula_result
        {
            get
            {
                return formulaResult;
            }
            set
            {
                formulaResult = value;
            }
        }

        public List<BaiduFormulaReply.WordResult> words_result
        {
            get
            {
                return wordsResult;
            }
            set
            {
                wordsResult = value;
            }
        }
    }
}
