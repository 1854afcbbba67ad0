/*
 * Exports either plain text or an HTML table to an Excel workbook through EPPlus (OfficeOpenXml),
 * and for text also to a plain text file. The public Render methods call a worker, return true on
 * success, and on any exception show a warning dialog and return false. StringToExcelAndTxt puts
 * each CRLF-separated line in its own row of column A. tableToExcel parses the HTML with mshtml
 * and lays every tbody onto one sheet, merging ranges for colspan and rowspan. Both workers style
 * the whole sheet the same way, size columns to their content with a cap, turn on wrapping and
 * finally save to pathxls.
 */
using mshtml;
using System;

namespace WinHtmlEditor.Excel
{
    public class HtmlTableExport
    {
        /// <summary>
        /// Has no state; every other member is static and can be called without an instance.
        /// </summary>
        public HtmlTableExport()
        {
           
        }

        /// <summary>
        /// Exports the HTML table in HtmlTable to pathxls through tableToExcel.
        /// </summary>
        public static bool RenderToTable(string HtmlTable, string pathxls, string pathtxt)
        {
            try
            {
                tableToExcel(HtmlTable, pathxls);
                return true;
            }
            catch
            {
                // The dialog has no detail of the cause, because the workers replace any exception
                // with a plain Exception.
                System.Windows.Forms.MessageBox.Show("表导出时发生异常!", "提示",
 System.Windows.Forms.MessageBoxButtons.OK,
 System.Windows.Forms.MessageBoxIcon.Warning,
 System.Windows.Forms.MessageBoxDefaultButton.Button1,
 System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                return false;
            }
        }

        /// <summary>
        /// Does the same export as the three-argument overload, to pathxls only.
        /// </summary>
        public static bool RenderToTable(string HtmlTable, string pathxls)
        {
            try
            {
                tableToExcel(HtmlTable, pathxls);
                return true;
            }
            catch {
                System.Windows.Forms.MessageBox.Show("表导出时发生异常!", "提示",
System.Windows.Forms.MessageBoxButtons.OK,
System.Windows.Forms.MessageBoxIcon.Warning,
System.Windows.Forms.MessageBoxDefaultButton.Button1,
System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                return false;
            }
        }

        /// <summary>
        /// Text variant: the workbook goes to pathxls and the unchanged text to pathtxt.
        /// </summary>
        public static bool RenderToString(string HtmlTable,string pathxls,string pathtxt)
        {
            try
            {
                StringToExcelAndTxt(HtmlTable, pathxls, pathtxt);
                return true;
            }
            catch {
                System.Windows.Forms.MessageBox.Show("表导出时发生异常!", "提示",
System.Windows.Forms.MessageBoxButtons.OK,
System.Windows.Forms.MessageBoxIcon.Warning,
System.Windows.Forms.MessageBoxDefaultButton.Button1,
System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                return false;
            }
        }

        /// <summary>
        /// 如果识别出表格,将表格识别出的字符串内容导入excel
        /// </summary>
        public static void StringToExcelAndTxt(string HtmlTable, string pathxls,string pathtxt)
        {
            try
            {
                using (OfficeOpenXml.ExcelPackage pck = new OfficeOpenXml.ExcelPackage())
                {
                    OfficeOpenXml.ExcelWorksheet worksheet = pck.Workbook.Worksheets.Add("sheet1");
                    worksheet.Cells.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
                    worksheet.Cells.Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
                    // Format "@" makes every cell text, so values such as "007" or "1/2" stay as
                    // written and are not turned into numbers or dates.
                    worksheet.Cells.Style.Numberformat.Format = "@";
                    worksheet.Cells.Style.Font.Name = "微软雅黑";
                    worksheet.Cells.Style.Font.Size = 11;


                    // Blank or whitespace-only input gives an empty text file and a workbook
                    // holding only the styled empty sheet; returning here skips the sizing steps
                    // below.
                    if (HtmlTable.Trim() == string.Empty)
                    {
                        TextFileIO.WriteAllText(pathtxt, string.Empty);
                        pck.SaveAs(new System.IO.FileInfo(pathxls));
                        return;
                    }

                    // Only CRLF splits rows, so a lone LF stays inside a cell's text; "a\r\n\r\nb"
                    // gives three rows, the middle one empty.
                    string[] rows = HtmlTable.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    for (int i = 0; i < rows.Length; i++)
                    {
                        OfficeOpenXml.ExcelRange theCell = worksheet.Cells[i + 1, 1];
                        theCell.Value = rows[i];
                        // Empty lines still take a row but get no border, which leaves a visible
                        // gap between blocks.
                        if (rows[i] != string.Empty)
                        {
                            theCell.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        }

                    }
                    //调整列宽
                    int numRows = worksheet.Dimension.Rows;
                    // Every value here is written to column 1, so this loop handles a single
                    // column.
                    int numCols = worksheet.Dimension.Columns;
                    for (int i = 0; i < numCols; i++)
                    {
                        worksheet.Column(i + 1).AutoFit();
                        // AutoFit width gets one unit of padding and is then capped at 80; an
                        // autofit width of 85 becomes 86 and then 80.
                        worksheet.Column(i + 1).Width = worksheet.Column(i + 1).Width + 1;
                        if (worksheet.Column(i + 1).Width > 80)
                        {
                            worksheet.Column(i + 1).Width = 80;
                        }

                    }
                    //自动换行
                    for (int i = 0; i < numRows; i++)
                    {
                        // Wrapping lets text wider than the capped column show over several lines
                        // instead of being cut off.
                        worksheet.Row(i + 1).Style.WrapText = true;
                    }

                    // The text file is written before the workbook is saved, so if the save fails
                    // the text file is already on disk.
                    TextFileIO.WriteAllText(pathtxt, HtmlTable);
                    pck.SaveAs(new System.IO.FileInfo(pathxls));
                }
            }
            catch 
            {
                // Any failure reaches the caller as a plain Exception with no message.
                throw new Exception();
            }
        }


    

        public  static void tableToExcel(string HtmlTable, string pathxls)
        {
            try
            {
                using (OfficeOpenXml.ExcelPackage pck = new OfficeOpenXml.ExcelPackage())
                {
                    OfficeOpenXml.ExcelWorksheet worksheet = pck.Workbook.Worksheets.Add("sheet1");
                    worksheet.Cells.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
                    worksheet.Cells.Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
                    worksheet.Cells.Style.Numberformat.Format = "@";
                    worksheet.Cells.Style.Font.Name = "微软雅黑";
                    worksheet.Cells.Style.Font.Size = 11;
                    //创建html容器
                    IHtmlDocument document = (IHtmlDocument)new DocumentHandle();
                    // Writing the string into the mshtml document parses it, so the tables can be
                    // read through the DOM below.
                    document.Write(new object[] { HtmlTable });

                    // Every tbody in the document is exported, in document order, one below the
                    // other on the same sheet.
                    IHTMLElementCollection eleCol = (IHTMLElementCollection)document.All.tags("tbody");

                    // With no tbody the saved workbook holds only the empty styled sheet.
                    if (eleCol.length == 0)
                    {
                        pck.SaveAs(new System.IO.FileInfo(pathxls));
                        return;
                    }

                    int rowCount = 0;
                    for (int i = 0; i < eleCol.length; i++)
                    {
                        //获得网页中的row数
                        int rows = 0;
                        int colCount = 0;
                        // rowCount is the sheet-row offset of this tbody: the rows of all earlier
                        // tbodies plus one blank row after each; if the first has 3 rows, the
                        // second starts at sheet row 5.
                        if (i > 0) rowCount += eleCol.item(i - 1, System.Type.Missing).rows.length + 1;

                        rows = (int)eleCol.item(i, System.Type.Missing).rows.length;

                        int firstRowIndex = 0;

                        // Grid width is that of the widest row: the sum of its colspans plus the
                        // columns that rowspans from rows above still hold. For example, cells
                        // with colspan 1, 2 and 1 give 4 columns.
                        int[] held = new int[rows + 1];
                        for (int j = 0; j < rows; j++)
                        {
                            int width = held[j];
                            for (int k = 0; k < (int)eleCol.item(i, System.Type.Missing).rows(j).cells.length; k++)
                            {
                                IHTMLTableCell cell = (IHTMLTableCell)eleCol.item(i, System.Type.Missing).rows(j).cells(k);
                                width += cell.colSpan;
                                // A cell with rowSpan 3 in row 0 adds its colspan to held[1] and
                                // held[2], never past the last row of this tbody.
                                for (int t = j + 1; t < j + cell.rowSpan && t < rows; t++)
                                    held[t] += cell.colSpan;
                            }
                            // firstRowIndex ends as the grid width, which bounds the column search
                            // below.
                            firstRowIndex = Math.Max(firstRowIndex, width);
                        }


                        //初始化一个2维不规则矩阵,查询表是否含有相应的数据
                        bool[,] flags = new bool[rows + 1, firstRowIndex + 1];
                        // flags records which grid slots are taken, indexed from 1 in both
                        // dimensions like the sheet; row and column 0 stay unused.
                        for (int r = 0; r < rows + 1; r++)
                        {
                            for (int c = 0; c < firstRowIndex + 1; c++)
                                flags[r, c] = false;
                        }

                        for (int j = 0; j < rows; j++)
                        {
                            // Rows of the tbody are numbered from 1 to match flags and the sheet.
                            int rowIndex = j + 1;
                            colCount = 0;
                            for (int k = 0; k < (int)eleCol.item(i, System.Type.Missing).rows(j).cells.length; k++)
                            {
                                IHTMLTableCell cell3 = (IHTMLTableCell)eleCol.item(i, System.Type.Missing).rows(j).cells(k);

                                int colspan = cell3.colSpan;
                                int rowspan = cell3.rowSpan;

                                //查找当前行第一个未被占用的列
                                for (int c = 1; c <= firstRowIndex; c++)
                                {
                                    // Slots already filled by a rowspan from an earlier row or by
                                    // earlier cells of this row are skipped, so each cell lands in
                                    // the first free column from the left.
                                    if (!flags[rowIndex, c])
                                    {
                                        colCount = c;
                                        break;
                                    }
                                }

                                //获得当前小表距离大表左列的行距
                                int scrindex = rowIndex + rowCount;

                                // A cell spanning more than one slot becomes a merged range;
                                // colspan 2 and rowspan 3 at sheet row 5, column 1 merge A5:B7,
                                // with the text in A5.
                                if (colspan * rowspan > 1)
                                {
                                    try
                                    {
                                        OfficeOpenXml.ExcelRange theCell1 = worksheet.Cells[scrindex, colCount];
                                        OfficeOpenXml.ExcelRange mcell = worksheet.Cells[scrindex, colCount, scrindex + rowspan - 1, colCount + colspan - 1];
                                        mcell.Merge = true;
                                        // A null innerText is written as an empty string.
                                        string cellValue = ((IHTMLElement)cell3).innerText;
                                        if (cellValue == null)
                                            theCell1.Value = string.Empty;
                                        else
                                        {
                                            
                                            theCell1.Value = cellValue;

                                        }
                                      

                                        // Every slot the merged cell covers is marked, so cells in
                                        // later rows of this tbody skip those columns.
                                        for (int f = rowIndex; f <= rowspan + rowIndex - 1; f++)
                                        {
                                            for (int g = colCount; g <= colspan + colCount - 1; g++)
                                            {
                                                flags[f, g] = true;
                                            }
                                        }
                                        colCount = colCount + colspan;

                                      
                                        // The border goes around the whole merged block, not each
                                        // inner cell.
                                        mcell.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                                       

                                    }
                                    catch
                                    {

                                    }
                                }
                                else
                                {
                                    // An exception while writing one cell is swallowed by the
                                    // empty catch, so that cell is left out and the export goes on
                                    // with the next.
                                    try
                                    {

                                        OfficeOpenXml.ExcelRange theCell = worksheet.Cells[scrindex, colCount];
                                        string cellValue = ((IHTMLElement)cell3).innerText;
                                        if (cellValue == null)
                                            theCell.Value = string.Empty;
                                        else
                                            theCell.Value = cellValue;

                                        // A single cell takes just one slot.
                                        flags[rowIndex, colCount] = true;
                                        colCount++;
                                        theCell.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                                       


                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }

                    //调整列宽
                    int numRows = worksheet.Dimension.Rows;
                    // Column sizing and wrapping here match the text export: autofit, plus one,
                    // capped at 80.
                    int numCols = worksheet.Dimension.Columns;
                    for (int i = 0; i < numCols; i++)
                    {
                        worksheet.Column(i + 1).AutoFit();
                        worksheet.Column(i + 1).Width = worksheet.Column(i + 1).Width + 1;
                        if (worksheet.Column(i + 1).Width > 80)
                        {
                            worksheet.Column(i + 1).Width = 80;
                        }

                    }
                    //自动换行
                    for (int i = 0; i < numRows; i++)
                    {
                        worksheet.Row(i + 1).Style.WrapText = true;
                    }
                  
                    // The workbook is saved only after every tbody has been laid out.
                    pck.SaveAs(new System.IO.FileInfo(pathxls));
                }
            }
            catch
            {
                // Any failure, including in parsing or saving, reaches the caller as a plain
                // Exception with no message.
                throw new Exception();
            }
        }
      
    }
    
}
