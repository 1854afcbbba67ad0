/*
 * Hosts an AvalonEdit text editor inside the form's ElementHost and wires buttons and a
 * right-click menu to it, so the editor's Document is the state every handler reads or rewrites.
 * Load must run before editing, since it configures the editor, attaches it to the host and hooks
 * up the context menu. The buttons format, save, open, or compile and run the text; the run path
 * wraps the text in a static class and picks the entry call from the language field. Menu items
 * are dispatched by their display text. Edits either change the Document inside one RunUpdate
 * block or go through CopyString followed by Paste.
 */
using System;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Search;
using CSScriptLibrary;

/// <summary>
/// 脚本编辑窗口
/// </summary>
public sealed partial class ScriptEditorForm : CaptionForm
{
    private CodeFormatter codeFormatter = new CodeFormatter();
    /// <summary>
    /// Default language; SetLanguage replaces it without checks, and the value chooses both the
    /// suggested save file name and which entry point RunButton_Click invokes.
    /// </summary>
    private string language = "OCR_System";
    public ICSharpCode.AvalonEdit.TextEditor CodeEditor = new ICSharpCode.AvalonEdit.TextEditor();
    /// <summary>
    /// Pasted by the 删除空段落 menu item; while it is empty, TxtType_Click pastes nothing for that
    /// item.
    /// </summary>
    private string functionName = "";

    #region 初始化 关闭

    public ScriptEditorForm()
    {
        InitializeComponent();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Font = new System.Drawing.Font("微软雅黑", 10F);
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;//控制窗体显示的坐标，由Location控制
        HideButtons();
        // Overrides the Disable IME mode that InitializeComponent set on the same box.
        this.FileNameBox.ImeMode = System.Windows.Forms.ImeMode.Hangul;

    }

    /// <summary>
    /// 加载时初始化编辑器
    /// </summary>
    private void ScriptEditorForm_Load(object sender, EventArgs e)
    {
        CodeEditor.ShowLineNumbers = true;
        CodeEditor.Padding = new System.Windows.Thickness(20d);
        CodeEditor.FontFamily = new System.Windows.Media.FontFamily("Consolas");
        CodeEditor.FontSize = 14d;
        CodeEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("C#");
        // Nesting a SearchInputHandler adds the editor's search key handling to the text area's
        // input.
        CodeEditor.TextArea.DefaultInputHandler.NestedInputHandlers.Add(new SearchInputHandler(CodeEditor.TextArea));
        // The designer leaves the host's Child null, so the editor appears only once this line
        // runs.
        elementHost1.Child = CodeEditor;
        // The menu is attached to the host rather than the form, so right-clicks inside the editor
        // open it; all its items route to copy_Click or TxtType_Click.
        elementHost1.ContextMenuStrip = contextMenuStrip1;
    }

    private void ScriptEditorForm_VisibleChanged(object sender, EventArgs e)
    {
        // Runs on every show and every hide, asking the main form to reapply its settings each
        // time.
        SharedState.GetMainForm().ApplySettings();
    }

    #endregion

    public void SetLanguage(string value)
    {
        language = value;
    }

    public string GetLanguage()
    {
        return language;
    }

    #region 按钮事件

    /// <summary>
    /// 格式化编辑器内容
    /// </summary>
    private void FormatButton_Click(object sender, EventArgs e)
    {
        TextDocument document = CodeEditor.Document;
        // The text is captured before the removal below, because the formatter must see the
        // original content.
        string text = CodeEditor.Text;
        // RunUpdate groups the removal and insertion into one update, so the whole replacement
        // undoes as a single step.
        using (document.RunUpdate())
        {
            document.Remove(0, CodeEditor.Text.Length);
            document.Insert(0, codeFormatter.Format(text));
        }
    }


    private void SaveButton_Click(object sender, EventArgs e)
    {
        System.Windows.Forms.SaveFileDialog newfile = new System.Windows.Forms.SaveFileDialog();
        newfile.Filter = "语句片段格式(*.txt)|*.txt|代码文件(*.*)|*.*";
        newfile.Title = "保存为语句片段";
        // With FileNameBox holding abc and language OCR_System, the suggested name is
        // abc的语句片段.OCR_System.txt.
        newfile.FileName = FileNameBox.Text + "的语句片段." + GetLanguage() + ".txt";
        newfile.FilterIndex = 0;
        FormHelper.Prepare(this);

        if (newfile.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
        {
            // Leading and trailing white space is trimmed before writing, so a reopened file can
            // differ from the editor in its outer blank lines.
            TextFileIO.WriteAllText(newfile.FileName, CodeEditor.Text.Trim());
        }
    }


    private void OpenButton_Click(object sender, EventArgs e)
    {
        System.Windows.Forms.OpenFileDialog newfile = new System.Windows.Forms.OpenFileDialog();
        newfile.Multiselect = false;
        newfile.Title = "请选择语句片段格式的文件";
        newfile.Filter = "语句片段格式(*.txt)|*.txt|代码文件(*.*)|*.*";
        if (newfile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            string fileName = newfile.FileName;
            string strText = TextFileIO.ReadAllText(fileName);
            // Replaces the whole editor content with the file text.
            CodeEditor.Text = strText;
        }
    }

    private void SecondaryButton_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// 编译并试运行编辑器中的脚本
    /// </summary>
    private void RunButton_Click(object sender, EventArgs e)
    {
        try
        {
            AsmHelper asmHelper;
            System.Drawing.Image image = Resources2.GetBitmap20();
            string machineCode = OcrEngines.MachineCode;
            string text = CodeEditor.Text;
            // The editor text is placed between "public static class Pipe {" and "}", after
            // machineCode and the using lines, so the script must hold only members such as a
            // static Run or Execute method, not its own class.
            string d = machineCode
              + "\r\nusing System;\r\n"
              + "using System.Linq;\r\n"
              + "using System.Collections.Generic;\r\n"
              + "using System.Text;\r\n"
              + "using System.IO;\r\n\n"
              + "public static class Pipe\r\n{"
              + text + "}";
            // Compilation errors throw here and reach the catch below, as do exceptions thrown by
            // the invoked script.
            asmHelper = new AsmHelper(CSScript.LoadCode(d, null, false, new string[0]));
            // OCR_System and INTSIG_ESKF call Pipe.Run(image, "auto"); OCR_Safe and OCR_Best call
            // Pipe.Run(image); Custom calls Pipe.Execute with three strings. Any other language
            // compiles the script, invokes nothing and still reports completion.
            if (GetLanguage() == "OCR_System")
            {
                asmHelper.Invoke("Pipe.Run", image, "auto");
            }
            else if (GetLanguage() == "OCR_Safe")
            {
                asmHelper.Invoke("Pipe.Run", image);
            }
            else if (GetLanguage() == "OCR_Best")
            {
                asmHelper.Invoke("Pipe.Run", image);
            }
            else if (GetLanguage() == "INTSIG_ESKF")
            {
                asmHelper.Invoke("Pipe.Run", image, "auto");
            }
            else if (GetLanguage() == "Custom")
            {
                asmHelper.Invoke("Pipe.Execute", "联想码(L)", "参数一", "参数二");
            }
        }
        catch (Exception)
        {
            // The early return keeps the completion message from appearing after a failure.
            ShellExtensions.ShowInfoMessage("脚本运行失败");
            return;
        }
        ShellExtensions.ShowInfoMessage("脚本运行完成");
    }

    #endregion

    #region 菜单页事件

    private void copy_Click(object sender, EventArgs e)
    {
        // Every context-menu item shares this handler, which picks its action from the item's
        // Text, so each case label must equal the designer text exactly. A text with no case, such
        // as the 格式转换 parent item, does nothing.
        var loader = (System.Windows.Forms.ToolStripMenuItem)sender;
        string text = loader.Text;
        switch (text)
        {
            case "剪切(Ctrl+X)":
                CodeEditor.Cut();
                break;

            case "复制(&C)":
                CodeEditor.Copy();
                break;

            case "粘贴(&V)":
                CodeEditor.Paste();
                break;

            case "全选(&A)":
                CodeEditor.SelectAll();
                break;

            case "删除(Ctrl+D)":
                CodeEditor.Delete();
                break;

            case "注释(Ctrl+E)":
                CommentCodeLine();
                break;

            case "取消注释(Ctrl+F)":
                DeleteCommentCodeLine();
                break;
        }
    }

    /// <summary>
    /// 删除选中每行的第一个注释符
    /// </summary>
    private void UncommentSelectedLines()
    {
        string text = CodeEditor.SelectedText;
        string[] output = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
        string ss = string.Empty;
        for (int i = 0; i < output.Length; i++)
        {
            // Replace with a count of 1 removes only the first "//" anywhere in the line, not just
            // a leading one: "a = 1; // x" becomes "a = 1;  x".
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("//", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var convertText = regex.Replace(output[i], string.Empty, 1);
            ss += convertText;
            if (i < output.Length - 1)//遍历到最后
            {
                ss += Environment.NewLine;//换行
            }
        }
        // The rebuilt text replaces the selection by passing it to CopyString and then calling
        // Paste.
        CopyString(ss);
        CodeEditor.Paste();
    }

    /// <summary>
    /// 在选中每行的第一个非空白字符前添加注释符
    /// </summary>
    private void CommentSelectedLines()
    {
        string text = CodeEditor.SelectedText;
        string[] output = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
        string r = string.Empty;
        for (int i = 0; i < output.Length; i++)
        {
            var tem = output[i].ToCharArray();
            string chars = string.Empty;
            bool yi = true;
            foreach (var t in tem)
            {
                // Only the first character that is neither a space nor a tab gets "//" before it.
                // So "    x = 1;" becomes "    //x = 1;", and lines made only of spaces or tabs
                // stay unchanged.
                if (t.ToString() != " " && t.ToString() != "\t" && yi)
                {
                    yi = false;
                    chars += "//";
                }
                chars += t.ToString();
            }
            r += chars;
            if (i < output.Length - 1)//遍历到最后
            {
                r += Environment.NewLine;//换行
            }
        }
        CopyString(r);
        CodeEditor.Paste();
    }

    /// <summary>
    /// 代码行删除注释
    /// </summary>
    private void DeleteCommentCodeLine()
    {
        ICSharpCode.AvalonEdit.Document.DocumentLine firstLine;
        var document = CodeEditor.Document;
        int chectLine;
        // The selection start and end are mapped to whole lines, so a partial selection still
        // covers every line it touches.
        var startLine = document.GetLineByOffset(CodeEditor.SelectionStart);
        var endLine = document.GetLineByOffset(CodeEditor.SelectionStart + CodeEditor.SelectionLength);
        using (document.RunUpdate())
        {
            for (firstLine = startLine; firstLine != null && firstLine.LineNumber <= endLine.LineNumber; firstLine = firstLine.NextLine)
            {
                // GetFileIndex returns the column of a leading "//" or -1; lines without one are
                // left alone.
                chectLine = GetFileIndex(firstLine);
                if (chectLine >= 0)
                {
                    // Removes exactly the two marker characters at that column, keeping any space
                    // that follows them.
                    document.Remove(firstLine.Offset + chectLine, "//".Length);
                }
            }
        }

    }

    /// <summary>
    /// 代码行添加注释
    /// </summary>
    private void CommentCodeLine()
    {
        ICSharpCode.AvalonEdit.Document.DocumentLine documentLine;
        var document = CodeEditor.Document;
        int index;
        var startLine = document.GetLineByOffset(CodeEditor.SelectionStart);
        var endLine = document.GetLineByOffset(CodeEditor.SelectionStart + CodeEditor.SelectionLength);
        using (document.RunUpdate())
        {
            // Starts at int.MaxValue so the first non-blank line's indent always replaces it. If
            // every line is blank it stays there, but the second loop then inserts nothing.
            int minPostion = int.MaxValue;

            // The first pass finds the smallest indentation among the non-blank lines.
            for (documentLine = startLine; documentLine != null && documentLine.LineNumber <= endLine.LineNumber; documentLine = documentLine.NextLine)
            {
                if (Getter(documentLine).Trim() != string.Empty)
                {
                    index = GetFileTab(documentLine);
                    if (index < minPostion && index >= 0)
                    {
                        minPostion = index;
                    }
                }

            }

            // The second pass inserts "//" at that shared column so the markers align: lines "
            // a" and "  b" give column 2 and become "  //  a" and "  //b".
            for (documentLine = startLine; documentLine != null && documentLine.LineNumber <= endLine.LineNumber; documentLine = documentLine.NextLine)
            {
                if (Getter(documentLine).Trim() != string.Empty)
                {
                    document.Insert(documentLine.Offset + minPostion, "//");
                }
            }
        }

    }

    /// <summary>
    /// 获取整行文本
    /// </summary>
    /// <param name="line">指定的行</param>
    /// <returns></returns>
    private string Getter(ICSharpCode.AvalonEdit.Document.DocumentLine line)
    {
        int i = 0;
        string r = string.Empty;
        // Reads line.Length characters, a count that excludes the line delimiter, so the result is
        // the line text without its line break.
        for (i = 0; i < line.Length; i++)
        {
            r += CodeEditor.Document.GetCharAt(line.Offset + i).ToString();
        }

        return r;
    }

    /// <summary>
    /// 获取行内非空的第一个字符位置
    /// </summary>
    /// <param name="line">指定的行</param>
    /// <returns>成功返回位置 失败返回-1</returns>
    private int GetFileTab(ICSharpCode.AvalonEdit.Document.DocumentLine line)
    {
        int nindex = 0;
        string str = string.Empty;
        for (nindex = 0; nindex < line.Length; nindex++)
        {
            // TrimStart with an empty char array trims white space, so the result is empty exactly
            // when the character is white space.
            str = CodeEditor.Document.GetCharAt(line.Offset + nindex).ToString().TrimStart(new char[] { });
            if (str != string.Empty)
            {
                return nindex;
            }
        }

        // -1 means the line is empty or all white space.
        return -1;
    }

    /// <summary>
    /// 获取行内开头注释符的位置
    /// </summary>
    /// <param name="line">指定的行</param>
    /// <returns>成功返回位置 失败返回-1</returns>
    private int GetFileIndex(ICSharpCode.AvalonEdit.Document.DocumentLine line)
    {
        int pos = 0;
        for (pos = 0; pos < line.Length; pos++)
        {
            if (!char.IsWhiteSpace(CodeEditor.Document.GetCharAt(line.Offset + pos)))
            {
                break;
            }
        }

        // At least one character must follow the two slashes: "  //x" (length 5, pos 2) passes
        // because 2 < 3, while "  //" (length 4) fails because 2 < 2 is false, and it returns -1.
        if (pos < line.Length - 2)
        {
            if (CodeEditor.Document.GetCharAt(line.Offset + pos) == '/' && CodeEditor.Document.GetCharAt(line.Offset + pos + 1) == '/')
            {
                return pos;
            }
            else
            {
                return -1;
            }
        }

        return -1;
    }

    /// <summary>
    /// 获取行内第一个非空白字符的位置
    /// </summary>
    /// <param name="line">指定的行</param>
    /// <returns>成功返回位置 失败返回-1</returns>
    private int GetFirstNonWhiteSpaceIndex(ICSharpCode.AvalonEdit.Document.DocumentLine line)
    {
        int pos = 0;
        for (pos = 0; pos < line.Length; pos++)
        {
            if (!char.IsWhiteSpace(CodeEditor.Document.GetCharAt(line.Offset + pos)))
            {
                break;
            }
        }

        // After the scan, pos is the first non-white-space column, or line.Length when none was
        // found; the character at pos decides between returning pos and returning -1.
        if (CodeEditor.Document.GetCharAt(line.Offset + pos).ToString().Trim() != string.Empty)
        {
            return pos;
        }

        return -1;
    }

    private void CopyString(string s)
    {
        ShellExtensions.InvokeOnUiAction(s);
    }

    private void CommaSymbol(string str)
    {
        // The text goes to CopyString and is then pasted, so it lands at the caret or over the
        // current selection.
        CopyString(str);
        CodeEditor.Paste();
    }

    private void TxtType_Click(object sender, EventArgs e)
    {
        string sss = string.Empty;

        var loader = (System.Windows.Forms.ToolStripMenuItem)sender;
        string text = loader.Text;
        // Maps each 格式转换 submenu text to a fixed snippet. The labels must match the designer texts
        // exactly, including the backslash in 转\义字符-.
        switch (text)
        {
            case "逐行加前缀":
                sss = "/* 逐行加前缀 */";
                break;

            case "带换行符保证在剪贴板中的连续性":
                sss = "/r";
                break;

            case "删除空段落":
                sss = functionName;
                break;

            case "连续折行":
                sss = "/r/n";
                break;

            case "' 等于 ; 逗号 , 后口":
                sss = "/* 等于 */";
                break;

            case "转\\义字符-":
                sss = "/* 转义字符 */";
                break;

            case "Unicode转换":
                sss = "@ \"自定义\"";
                break;

            case "HTML标签":
                sss = Environment.NewLine;
                break;

            case "Txt格式":
                sss = "/* Txt格式 */";
                break;

            case "Xml标签":
                sss = "/* Xml标签 */";
                break;

            case "Csv格式":
                sss = "/* Csv格式 */";
                break;

            case "Geojson格式":
                sss = "/* Geojson格式 */";
                break;
        }
        // An empty snippet, whether from an unmatched text or an empty functionName, pastes
        // nothing.
        if (sss != string.Empty)
        {
            CommaSymbol(sss);
        }
    }
    #endregion
}
