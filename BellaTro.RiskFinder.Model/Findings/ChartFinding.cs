/*
 * Cell finding that also names a chart, and whose Excel link points to that chart.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public abstract class ChartFinding : CellFinding
{
	public override FindingType Type => FindingType.Chart;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.Chart;

	public string Chart { get; set; }
}
