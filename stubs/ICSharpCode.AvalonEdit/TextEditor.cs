// Stand-in for ICSharpCode.AvalonEdit (a WPF code editor; not served here). Compile-only: WPF does
// not run on this host, so the script editor that hosts it is followed through the code, not run.
// The editor is a plain WPF Control over a TextDocument that holds the text; only the members the
// program calls.
using System;
using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ICSharpCode.AvalonEdit
{
    public class TextEditor : System.Windows.Controls.Control
    {
        public TextEditor()
        {
            Document = new TextDocument();
            TextArea = new TextArea();
        }

        public TextDocument Document { get; set; }

        public TextArea TextArea { get; private set; }

        public bool ShowLineNumbers { get; set; }

        public IHighlightingDefinition SyntaxHighlighting { get; set; }

        public string Text
        {
            get { return Document.Text; }
            set { Document.Text = value ?? string.Empty; SelectionStart = 0; SelectionLength = 0; }
        }

        public int SelectionStart { get; set; }

        public int SelectionLength { get; set; }

        public string SelectedText
        {
            get { return Document.Text.Substring(SelectionStart, SelectionLength); }
        }

        public void SelectAll()
        {
            SelectionStart = 0;
            SelectionLength = Document.TextLength;
        }

        public void Copy()
        {
            if (SelectionLength > 0)
            {
                System.Windows.Clipboard.SetText(SelectedText);
            }
        }

        public void Cut()
        {
            Copy();
            Delete();
        }

        public void Delete()
        {
            Document.Remove(SelectionStart, SelectionLength);
            SelectionLength = 0;
        }

        public void Paste()
        {
            string text = System.Windows.Clipboard.GetText();
            Document.Remove(SelectionStart, SelectionLength);
            Document.Insert(SelectionStart, text);
            SelectionStart += text.Length;
            SelectionLength = 0;
        }
    }
}

namespace ICSharpCode.AvalonEdit.Editing
{
    public interface ITextAreaInputHandler
    {
    }

    public class TextAreaDefaultInputHandler : ITextAreaInputHandler
    {
        public readonly IList<ITextAreaInputHandler> NestedInputHandlers = new List<ITextAreaInputHandler>();
    }

    public class TextArea
    {
        public readonly TextAreaDefaultInputHandler DefaultInputHandler = new TextAreaDefaultInputHandler();
    }
}

namespace ICSharpCode.AvalonEdit.Search
{
    public class SearchInputHandler : ICSharpCode.AvalonEdit.Editing.ITextAreaInputHandler
    {
        public SearchInputHandler(ICSharpCode.AvalonEdit.Editing.TextArea textArea)
        {
            TextArea = textArea;
        }

        public ICSharpCode.AvalonEdit.Editing.TextArea TextArea { get; private set; }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    public class HighlightingManager
    {
        private sealed class Definition : IHighlightingDefinition
        {
            public string Name { get; set; }
        }

        public static readonly HighlightingManager Instance = new HighlightingManager();

        private readonly Dictionary<string, IHighlightingDefinition> definitions = new Dictionary<string, IHighlightingDefinition>();

        /// <summary>Only the name is kept: this stand-in colours nothing.</summary>
        public IHighlightingDefinition GetDefinition(string name)
        {
            IHighlightingDefinition definition;
            // Any name gets a definition here, even an unknown one; AvalonEdit's
            // HighlightingManager returns null for a name it has not registered.
            if (!definitions.TryGetValue(name, out definition))
            {
                definition = new Definition { Name = name };
                definitions[name] = definition;
            }
            return definition;
        }
    }
}

namespace ICSharpCode.AvalonEdit.Document
{
    public class TextDocument
    {
        private string text = string.Empty;

        public string Text
        {
            get { return text; }
            // Null is stored here and fails later in TextLength; AvalonEdit's TextDocument throws
            // ArgumentNullException when Text is set to null.
            set { text = value; }
        }

        public int TextLength
        {
            get { return text.Length; }
        }

        public char GetCharAt(int offset)
        {
            return text[offset];
        }

        public void Insert(int offset, string value)
        {
            text = text.Insert(offset, value);
        }

        public void Remove(int offset, int length)
        {
            text = text.Remove(offset, length);
        }

        /// <summary>Groups changes; this stand-in keeps no undo stack, so the scope only marks them.</summary>
        public IDisposable RunUpdate()
        {
            return new UpdateScope();
        }

        public DocumentLine GetLineByOffset(int offset)
        {
            int number = 1;
            for (int i = 0; i < offset && i < text.Length; i++)
            {
                // Only '\n' ends a line here; AvalonEdit also ends one at a lone '\r'.
                if (text[i] == '\n')
                {
                    number++;
                }
            }
            return new DocumentLine(this, number);
        }

        private sealed class UpdateScope : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }

    /// <summary>A line by number; its offset and length are read from the document each time.</summary>
    public class DocumentLine
    {
        private readonly TextDocument document;

        internal DocumentLine(TextDocument document, int lineNumber)
        {
            this.document = document;
            LineNumber = lineNumber;
        }

        public int LineNumber { get; private set; }

        public int Offset
        {
            get
            {
                string text = document.Text;
                int offset = 0;
                for (int line = 1; line < LineNumber; line++)
                {
                    offset = text.IndexOf('\n', offset) + 1;
                }
                return offset;
            }
        }

        public int Length
        {
            get
            {
                string text = document.Text;
                int end = text.IndexOf('\n', Offset);
                if (end < 0)
                {
                    end = text.Length;
                }
                else if (end > Offset && text[end - 1] == '\r')
                {
                    end--;
                }
                return end - Offset;
            }
        }

        public DocumentLine NextLine
        {
            get
            {
                return document.Text.IndexOf('\n', Offset) < 0 ? null : new DocumentLine(document, LineNumber + 1);
            }
        }
    }
}
