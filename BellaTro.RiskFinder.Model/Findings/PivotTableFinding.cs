/*
 * Cell finding that names a pivot table, and whose Excel link points to that pivot table.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public abstract class PivotTableFinding : CellFinding
{
	public override FindingType Type => FindingType.PivotTable;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.PivotTable;

	public string PivotTable { get; set; }
}
