/*
 * Finding on a cell formula. Its type is Formula, but it links to Excel as a plain cell.
 */
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model.Findings;

public abstract class FormulaFinding : CellFinding
{
	public override FindingType Type => FindingType.Formula;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.Cell;

	public string Formula { get; set; }
	public List<int> FormulaHighlights { get; set; }
}
