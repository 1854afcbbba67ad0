/*
 * Sends an image to a remote table-recognition service and turns its JSON reply into a simpler
 * grid description. PostImage converts the image with NetUtil.ImageToPngCopy, base64-encodes and
 * url-encodes it into a form POST, and returns the raw response text. ToCellJson parses such text
 * into the OcrResponse classes, reads only the first table, and serializes a SheetTable whose
 * cells carry row and column spans and joined text. The two nested class groups are plain JSON
 * shapes: OcrResponse matches the reply, with counts and ranges held as strings, and SheetOutput
 * is the output, whose lowercase property names become the JSON keys.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

internal sealed class SparkTableClient
{
	
	private sealed class SheetOutput
	{
		/// <summary>
		/// One output cell: its start and end row and column come straight from the reply's
		/// "start,end" range strings, and text holds each recognized line followed by a tab.
		/// </summary>
		public sealed class SheetCell
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int startColumn;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int startRowIndex;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int endColumn;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int endRowIndex;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string cellText;

			public int start_col
			{
				get
				{
					return this.startColumn;
				}
				set
				{
					this.startColumn = value;
				}
			}

			public int start_row
			{
				get
				{
					return this.startRowIndex;
				}
				set
				{
					this.startRowIndex = value;
				}
			}

			public int end_col
			{
				get
				{
					return this.endColumn;
				}
				set
				{
					this.endColumn = value;
				}
			}

			public int end_row
			{
				get
				{
					return this.endRowIndex;
				}
				set
				{
					this.endRowIndex = value;
				}
			}

			public string text
			{
				get
				{
					return this.cellText;
				}
				set
				{
					this.cellText = value;
				}
			}
		}

		/// <summary>
		/// maxcol and maxrow hold the first reply table's colNum and rowNum.
		/// </summary>
		public sealed class SheetTable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int maxColumn;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int maxRowIndex;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private List<SparkTableClient.SheetOutput.SheetCell> cellList;

			public int maxcol
			{
				get
				{
					return this.maxColumn;
				}
				set
				{
					this.maxColumn = value;
				}
			}

			public int maxrow
			{
				get
				{
					return this.maxRowIndex;
				}
				set
				{
					this.maxRowIndex = value;
				}
			}

			public List<SparkTableClient.SheetOutput.SheetCell> cells
			{
				get
				{
					return this.cellList;
				}
				set
				{
					this.cellList = value;
				}
			}
		}
	}

	/// <summary>
	/// Reply shape for JsonConvert: a page holds tables, a table holds cells, and a cell holds text
	/// lines.
	/// </summary>
	private sealed class OcrResponse
	{
		public sealed class ResultCell
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string boundingBoxText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string rowRangeText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string colRangeText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string dirText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private List<SparkTableClient.OcrResponse.ResultLine> resultLineList;

			public string boundingBox
			{
				get
				{
					return this.boundingBoxText;
				}
				set
				{
					this.boundingBoxText = value;
				}
			}

			/// <summary>
			/// Expected as two integers joined by a comma, start then end, which ToCellJson splits.
			/// </summary>
			public string rowRange
			{
				get
				{
					return this.rowRangeText;
				}
				set
				{
					this.rowRangeText = value;
				}
			}

			public string colRange
			{
				get
				{
					return this.colRangeText;
				}
				set
				{
					this.colRangeText = value;
				}
			}

			public string dir
			{
				get
				{
					return this.dirText;
				}
				set
				{
					this.dirText = value;
				}
			}

			public List<SparkTableClient.OcrResponse.ResultLine> resultLines
			{
				get
				{
					return this.resultLineList;
				}
				set
				{
					this.resultLineList = value;
				}
			}
		}

		public sealed class ResultLine
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string boundingBoxText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string wordsText;

			public string boundingBox
			{
				get
				{
					return this.boundingBoxText;
				}
				set
				{
					this.boundingBoxText = value;
				}
			}

			public string words
			{
				get
				{
					return this.wordsText;
				}
				set
				{
					this.wordsText = value;
				}
			}
		}

		public sealed class ResultTable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string boundingBoxText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string rowNumText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string colNumText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private List<SparkTableClient.OcrResponse.ResultCell> resultCellList;

			public string boundingBox
			{
				get
				{
					return this.boundingBoxText;
				}
				set
				{
					this.boundingBoxText = value;
				}
			}

			public string rowNum
			{
				get
				{
					return this.rowNumText;
				}
				set
				{
					this.rowNumText = value;
				}
			}

			public string colNum
			{
				get
				{
					return this.colNumText;
				}
				set
				{
					this.colNumText = value;
				}
			}

			public List<SparkTableClient.OcrResponse.ResultCell> resultCells
			{
				get
				{
					return this.resultCellList;
				}
				set
				{
					this.resultCellList = value;
				}
			}
		}

		public sealed class ResultPage
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string orientationText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string errorCodeText;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private List<SparkTableClient.OcrResponse.ResultTable> resultTableList;

			public string orientation
			{
				get
				{
					return this.orientationText;
				}
				set
				{
					this.orientationText = value;
				}
			}

			public string errorCode
			{
				get
				{
					return this.errorCodeText;
				}
				set
				{
					this.errorCodeText = value;
				}
			}

			public List<SparkTableClient.OcrResponse.ResultTable> resultTables
			{
				get
				{
					return this.resultTableList;
				}
				set
				{
					this.resultTableList = value;
				}
			}
		}
	}

	/// <summary>
	/// A blocking call; the 8000 ms Timeout bounds GetRequestStream and GetResponse, which throw
	/// WebException when it runs out or the server answers with an error status.
	/// </summary>
	public static string PostImage(Image image)
	{
		byte[] array = NetUtil.ImageToPngCopy(image);
		string s = Convert.ToBase64String(array);
		// Base64 text contains '+', '/' and '=', which would be misread in a form body, so it is
		// url-encoded first.
		string s2 = "data=" + HttpUtility.UrlEncode(s) + "&outputRawResult=true";
		byte[] bytes = Encoding.UTF8.GetBytes(s2);
		HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("https://txt.velnovel.com:13300/sparktable");
		httpWebRequest.Timeout = 8000;
		httpWebRequest.Method = "POST";
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		// The body must be fully written and its stream closed before GetResponse is called, which
		// the try/finally ensures.
		Stream requestStream = httpWebRequest.GetRequestStream();
		try
		{
			requestStream.Write(bytes, 0, bytes.Length);
		}
		finally
		{
			bool flag = requestStream != null;
			if (flag)
			{
				((IDisposable)requestStream).Dispose();
			}
		}
		// Reads the whole body as UTF-8 and returns it unparsed, for a caller such as ToCellJson.
		Stream responseStream = ((HttpWebResponse)httpWebRequest.GetResponse()).GetResponseStream();
		string result = new StreamReader(responseStream, Encoding.GetEncoding("utf-8")).ReadToEnd();
		responseStream.Close();
		return result;
	}

	/// <summary>
	/// Only resultTables[0] is used; an empty table list throws ArgumentOutOfRangeException, and a
	/// null list or null resultCells throws NullReferenceException, rather than yielding an empty
	/// sheet.
	/// </summary>
	public static string ToCellJson(string text)
	{
		SparkTableClient.OcrResponse.ResultPage response = JsonConvert.DeserializeObject<SparkTableClient.OcrResponse.ResultPage>(text);
		SparkTableClient.SheetOutput.SheetTable table = new SparkTableClient.SheetOutput.SheetTable();
		// Convert.ToInt32 returns 0 for a null colNum or rowNum, but throws FormatException on
		// non-numeric text.
		table.maxcol = Convert.ToInt32(response.resultTables[0].colNum);
		table.maxrow = Convert.ToInt32(response.resultTables[0].rowNum);
		table.cells = new List<SparkTableClient.SheetOutput.SheetCell>();
		for (int i = 0; i < response.resultTables[0].resultCells.Count; i++)
		{
			SparkTableClient.OcrResponse.ResultCell resultCell = response.resultTables[0].resultCells[i];
			SparkTableClient.SheetOutput.SheetCell sheetCell = new SparkTableClient.SheetOutput.SheetCell();
			// A rowRange of "2,3" splits to ["2","3"], giving start_row 2 and end_row 3; a range
			// without a comma has no second element, so reading array[1] throws.
			string[] array = resultCell.rowRange.Split(new char[]
			{
				','
			});
			string[] array2 = resultCell.colRange.Split(new char[]
			{
				','
			});
			int startRow = Convert.ToInt32(array[0], 10);
			int endRow = Convert.ToInt32(array[1], 10);
			int startCol = Convert.ToInt32(array2[0], 10);
			int endCol = Convert.ToInt32(array2[1], 10);
			sheetCell.start_col = startCol;
			sheetCell.end_col = endCol;
			sheetCell.start_row = startRow;
			sheetCell.end_row = endRow;
			string text2 = string.Empty;
			// Cells without lines keep empty text; otherwise every line gets a trailing tab, so
			// lines "A" and "B" become "A\tB\t".
			bool flag = resultCell.resultLines != null;
			if (flag)
			{
				for (int j = 0; j < resultCell.resultLines.Count; j++)
				{
					text2 = text2 + resultCell.resultLines[j].words + "\t";
				}
			}
			sheetCell.text = text2;
			table.cells.Add(sheetCell);
		}
		// The result has keys maxcol, maxrow and cells, each cell listing start_col, start_row,
		// end_col, end_row and text.
		return JsonConvert.SerializeObject(table);
	}
}
