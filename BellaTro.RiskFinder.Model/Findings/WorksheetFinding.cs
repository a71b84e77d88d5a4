/*
 * Finding on a worksheet, displayed as Worksheet with the quoted name. CellFinding replaces both
 * Worksheet and DisplayLocation.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public abstract class WorksheetFinding : Finding
{
	public override FindingType Type => FindingType.Worksheet;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.Worksheet;

	public virtual string Worksheet { get; set; }
	public override string DisplayLocation => $"Worksheet \"{Worksheet}\"";
}
