/*
 * Output model that BuildTableJson serializes: the table size in maxcol and maxrow, plus each
 * cell's start and end row and column and its text, written under the key text.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

sealed partial class OcrService {
	public sealed class TableModels {
		public sealed class TableCell {
			public int start_col { get; set; }
			public int start_row { get; set; }
			public int end_col { get; set; }
			public int end_row { get; set; }
			[JsonProperty("text")]
			public string Text { get; set; }
		}

		public sealed class TableResult {
			public int maxcol { get; set; }
			public int maxrow { get; set; }
			public List<TableCell> cells { get; set; }
		}
	}
}
