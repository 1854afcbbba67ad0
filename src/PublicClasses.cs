/*
 * Holds OCR result data classes and a helper that turns WinForms key events into text and back.
 * RecognitionEntry exposes its quad and entryText fields as properties. OcrModels nests pages,
 * lines, words and coordinates, and WindowsOcrReport wraps a list of RecognitionEntry.
 * KeyCombinationHelper formats a KeyEventArgs as a display string and builds a new KeyEventArgs
 * from a '+'-separated string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

public static partial class OcrEngines
{
    public sealed partial class RecognitionEntry
    {
        public TextQuad text_box_position
        {
            get { return quad; }
            set { quad = value; }
        }
        public string text
        {
            get { return entryText; }
            set { entryText = value; }
        }
    }

    public sealed class OcrModels
    {
        public sealed class PageLine
        {
            //构造函数  
            public PageLine()
            { }
            public int x { get; set; }
            public int y { get; set; }
        }

        public sealed class TextWord
        {
            public TextWord() { }
            public string content { get; set; }
        }

        public sealed class TextLine
        {
            public TextLine() { }
            public string content { get; set; }
            public List<PageLine> coord { get; set; }
            public List<TextWord> words { get; set; }
        }

        public sealed class TextRegion
        {
            public TextRegion() { }
            public List<TextLine> lines { get; set; }
        }

        public sealed class OcrDocument
        {
            public List<TextRegion> pages { get; set; }
        }

    }
    public sealed class WindowsOcrReport
    {
        public List<RecognitionEntry> Result { get; set; }
    }
}

public static class KeyCombinationHelper
{
    public static string FormatKeyCombination(KeyEventArgs k)
    {
        // A lone modifier press returns only its own name; without this, Shift alone would come
        // out as "ShiftShiftKey" from the modifier flag plus its KeyCode.
        if(k.KeyValue == 16)        //Shift
        {
            return "Shift";
        }
        if (k.KeyValue == 17)        //CTRL
        {
            return "Ctrl";
        }
        if (k.KeyValue == 18)        //Alt
        {
            return "Alt";
        }
        StringBuilder stringBuilder = new StringBuilder();

        // Modifier names are appended in the fixed order Ctrl, Alt, Shift with no separator, then
        // the key name, so Ctrl+Shift+A gives "CtrlShiftA" and Ctrl with top-row 5 gives "CtrlD5".
        if (k.Modifiers != 0)       //有其他键
        {
            if (k.Control)
            {
                stringBuilder.Append("Ctrl");
            }
            if (k.Alt)
            {
                stringBuilder.Append("Alt");
            }
            if (k.Shift)
            {
                stringBuilder.Append("Shift");
            }
        }
        if(k.KeyValue >= 48 && k.KeyValue <= 57)        //数字
        {
            stringBuilder.Append(k.KeyCode.ToString());
        }
        else
        {
            stringBuilder.Append(k.KeyCode);
        }
        return stringBuilder.ToString();
    }



    /// <summary>
    /// Handles a lone modifier the same way as FormatKeyCombination but drops held modifiers,
    /// because KeyCode excludes them: Ctrl+A returns "A".
    /// </summary>
    public static string FormatKeyName(KeyEventArgs k)
    {
        if (k.KeyValue == 16)        //Shift
        {
            return "Shift";
        }
        if (k.KeyValue == 17)        //CTRL
        {
            return "Ctrl";
        }
        if (k.KeyValue == 18)        //Alt
        {
            return "Alt";
        }
        return k.KeyCode.ToString();      
    }



    /// <summary>
    /// Each part is trimmed and matched case-insensitively against CTRL, SHIFT and ALT. Any other
    /// part goes through KeysConverter, and every result is OR-ed together, so "ctrl+shift+F1"
    /// yields Keys.Control | Keys.Shift | Keys.F1.
    /// </summary>
    public static KeyEventArgs ParseKeyCombination(string text)
    {
        Keys keys = Keys.None;
        var arry = text.Split('+');
        if(arry.Length > 0)
        {
            foreach (var item in arry)
            {
                if (item.Trim().ToUpper() == "CTRL")
                {
                    keys |= Keys.Control;
                }
                else if (item.Trim().ToUpper() == "SHIFT")
                {
                    keys |= Keys.Shift;
                }
                else if (item.Trim().ToUpper() == "ALT")
                {
                    keys |= Keys.Alt;
                }
                else 
                {
                    // A bare digit gets a D prefix, so "5" maps to Keys.D5, the top-row digit key,
                    // matching the "D5" name the formatter produces.
                    if (int.TryParse(item, out int number))
                    {
                        var converter = new KeysConverter();
                        var key = (Keys)converter.ConvertFromString("D" + item.Trim());
                        keys |= key;
                    }
                    else
                    {
                        var converter = new KeysConverter();
                        var key = (Keys)converter.ConvertFromString(item);
                        keys |= key;
                    }
                    
                }
            }
            
        }
        KeyEventArgs k = new KeyEventArgs(keys);
        return k;
    }


}
