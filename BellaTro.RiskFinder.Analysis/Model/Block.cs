/*
 * Holds a rectangular block of cells with one BlockSeries per row and per column, plus optional
 * sub-blocks for data, headers and footers. AssignRowAndColumnTypes reads the lists that
 * InitializeRowsAndColumns creates, so InitializeRowsAndColumns must run first.
 */
using System.Collections.Generic;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Model;

namespace BellaTro.RiskFinder.Analysis.Model
{
	public class Block : CellRange
	{
		public List<BlockSeries> Rows { get; set; }
		public List<BlockSeries> Columns { get; set; }

		public Block DataRegion { get; set; }
		public Block TopHeader { get; set; }
		public Block LeftHeader { get; set; }
		public Block BottomFooter { get; set; }
		public Block RightFooter { get; set; }

		public BlockOrientation Orientation { get; set; }

		public HashSet<int> CommonStyles { get; set; }

		public Block(CellRange cellRange) : base(cellRange.Worksheet, cellRange.StartRow, cellRange.StartColumn, cellRange.EndRow, cellRange.EndColumn)
		{
		}

		public void InitializeRowsAndColumns()
		{
			// A 3×4 block gets 3 horizontal series of length 4 and 4 vertical series of length 3.
			Rows = Enumerable.Range(0, RowCount).Select(x => new BlockSeries(ColumnCount, BlockOrientation.Horizontal)).ToList();
			Columns = Enumerable.Range(0, ColumnCount).Select(x => new BlockSeries(RowCount, BlockOrientation.Vertical)).ToList();
		}

		public void AssignRowAndColumnTypes()
		{
			foreach (var row in Rows)
			{
				row.AssignTypes();
			}

			foreach (var column in Columns)
			{
				column.AssignTypes();
			}
		}
	}
}
