/*
 * Cell finding whose type and Excel link both point to conditional formatting.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public abstract class ConditionalFormatFinding : CellFinding
{
	public override FindingType Type => FindingType.ConditionalFormat;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.ConditionalFormat;
}
