/*
 * Finding about a VBA project, located as "Excel VBA" unless a subclass overrides the location.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public abstract class VbaFinding : Finding
{
	public override FindingType Type => FindingType.VbaProject;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.VbaProject;

	public override string DisplayLocation => "Excel VBA";
}
