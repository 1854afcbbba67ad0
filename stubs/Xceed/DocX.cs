// Stand-in for Xceed.Words.NET (not served by any registry): the members the batch window calls,
// writing a real .docx through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Xceed.Words.NET
{
    /// <summary>
    /// Create ignores documentType in this stub, so a Template request still saves a plain
    /// document; Xceed writes a template for it.
    /// </summary>
    public sealed class DocX : IDisposable
    {
        private readonly string path;
        private readonly List<Xceed.Document.NET.Paragraph> paragraphs = new List<Xceed.Document.NET.Paragraph>();

        private DocX(string path)
        {
            this.path = path;
        }

        public static DocX Create(string filename, Xceed.Document.NET.DocumentTypes documentType)
        {
            return new DocX(filename);
        }

        public Xceed.Document.NET.Paragraph InsertParagraph()
        {
            Xceed.Document.NET.Paragraph paragraph = new Xceed.Document.NET.Paragraph();
            paragraphs.Add(paragraph);
            return paragraph;
        }

        public void Save()
        {
            using (WordprocessingDocument document = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = document.AddMainDocumentPart();
                W.Body body = new W.Body();
                foreach (Xceed.Document.NET.Paragraph paragraph in paragraphs)
                {
                    body.Append(paragraph.ToOpenXml());
                }
                main.Document = new W.Document(body);
                main.Document.Save();
            }
        }

        /// <summary>
        /// Empty in this stub, since Save opens and closes the file itself; Xceed's DocX releases
        /// its package here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace Xceed.Document.NET
{
    public enum DocumentTypes
    {
        Document,
        Template
    }

    public enum Alignment
    {
        left,
        center,
        right,
        both
    }

    public sealed class Paragraph
    {
        private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();
        private string fontName;
        private double fontSize;

        public Alignment Alignment { get; set; }

        /// <summary>Line spacing in points.</summary>
        public float LineSpacing { get; set; }

        /// <summary>First-line indentation in centimetres.</summary>
        public float IndentationFirstLine { get; set; }

        public Paragraph Append(string value)
        {
            text.Append(value);
            return this;
        }

        public Paragraph Font(string name)
        {
            // In this stub the font and size apply to the whole paragraph, whenever they are set;
            // Xceed formats only the text appended last.
            fontName = name;
            return this;
        }

        public Paragraph FontSize(double size)
        {
            fontSize = size;
            return this;
        }

        internal W.Paragraph ToOpenXml()
        {
            W.ParagraphProperties properties = new W.ParagraphProperties();
            properties.Append(new W.Justification { Val = Alignment == Alignment.both ? W.JustificationValues.Both : Alignment == Alignment.center ? W.JustificationValues.Center : Alignment == Alignment.right ? W.JustificationValues.Right : W.JustificationValues.Left });
            if (LineSpacing > 0)
            {
                properties.Append(new W.SpacingBetweenLines { Line = ((int)(LineSpacing * 20)).ToString(), LineRule = W.LineSpacingRuleValues.Exact });
            }
            if (IndentationFirstLine > 0)
            {
                properties.Append(new W.Indentation { FirstLine = ((int)(IndentationFirstLine * 567)).ToString() });
            }
            W.RunProperties runProperties = new W.RunProperties();
            if (fontName != null)
            {
                runProperties.Append(new W.RunFonts { Ascii = fontName, HighAnsi = fontName, EastAsia = fontName });
            }
            if (fontSize > 0)
            {
                runProperties.Append(new W.FontSize { Val = ((int)(fontSize * 2)).ToString() });
            }
            W.Run run = new W.Run(runProperties, new W.Text(text.ToString()) { Space = SpaceProcessingModeValues.Preserve });
            return new W.Paragraph(properties, run);
        }
    }
}
