/*
 * Base class for findings tied to cell ranges. The location text and the worksheet both come from
 * CellRanges, and its first entry serves as the primary range.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Utility;
using System.Collections.Generic;
using System.Linq;

namespace BellaTro.RiskFinder.Model.Findings;

public abstract class CellFinding : WorksheetFinding
{
	public override FindingType Type => FindingType.Cell;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.Cell;

	public List<CellRange> CellRanges { get; set; }


	/// <summary>
	/// Indexing at 0 throws ArgumentOutOfRangeException when CellRanges is empty, so FirstCell,
	/// Worksheet and anything else that reads them need at least one range.
	/// </summary>
	public CellRange FirstCellRange => CellRanges[0];

	public CellRange FirstCell => FirstCellRange.GetFirstCell();
	/// <summary>
	/// Only the first range is passed true to ToString. ReplaceFirst is then called with ", " and "
	/// and " on the joined text.
	/// </summary>
	public override string DisplayLocation =>
		string.Join(", ", CellRanges.Select((cellRange, index) =>
			cellRange.ToString(index == 0)))
		.ReplaceFirst(", ", " and ");

	/// <summary>
	/// The sheet of the first range stands for the whole finding, even if later ranges name another
	/// sheet.
	/// </summary>
	public override string Worksheet => FirstCellRange.Worksheet;
}
