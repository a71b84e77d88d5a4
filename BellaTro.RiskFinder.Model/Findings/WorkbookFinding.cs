/*
 * Finding on the whole workbook, with no Excel link and a singleton flag.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public abstract class WorkbookFinding : Finding
{
	public override FindingType Type => FindingType.Workbook;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.None;
	public bool IsSingleton { get; set; }
}
