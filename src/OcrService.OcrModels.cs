/*
 * Data classes that Newtonsoft.Json fills from the OCR service's reply: a code, plus data holding
 * the image size and angle, the word boxes and the tables. A JsonProperty attribute maps a short
 * JSON key onto a readable property name, and the other properties take their keys from their own
 * names.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

sealed partial class OcrService {
	public sealed class OcrModels {
		public sealed class CellInfo {
			[JsonProperty("pos")]
			public List<OcrPoint> Positions { get; set; }
			public int tableCellId { get; set; }
			public string word { get; set; }
			/// <summary>
			/// BuildTableJson copies xsc/xec into the cell's start and end column and ysc/yec into
			/// its start and end row.
			/// </summary>
			[JsonProperty("xec")]
			public int XEnd { get; set; }
			[JsonProperty("xsc")]
			public int XStart { get; set; }
			[JsonProperty("yec")]
			public int YEnd { get; set; }
			[JsonProperty("ysc")]
			public int YStart { get; set; }
		}

		public sealed class OcrData {
			public int angle { get; set; }
			public int height { get; set; }
			public int width { get; set; }
			public List<WordInfo> prism_wordsInfo { get; set; }
			public List<TableInfo> prism_tablesInfo { get; set; }
			public int orgHeight { get; set; }
			public int orgWidth { get; set; }
			public string content { get; set; }
		}

		public sealed class OcrPoint {
			public int x { get; set; }
			public int y { get; set; }
		}

		public sealed class WordInfo {
			/// <summary>
			/// RecognizeWords reads the first four points as top-left, top-right, bottom-right and
			/// bottom-left, so a word needs at least four.
			/// </summary>
			public List<OcrPoint> pos { get; set; }
			public int tableCellId { get; set; }
			public int tableId { get; set; }
			public string word { get; set; }
		}

		public sealed class TableInfo {
			public List<CellInfo> cellInfos { get; set; }
			public int tableId { get; set; }
			public int xCellSize { get; set; }
			public int yCellSize { get; set; }
		}

		public sealed class OcrResponse {
			public int code { get; set; }
			public OcrData data { get; set; }
		}
	}
}
