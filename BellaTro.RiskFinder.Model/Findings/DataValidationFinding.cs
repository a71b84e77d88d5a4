/*
 * Cell finding whose type and Excel link both point to data validation.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public abstract class DataValidationFinding : CellFinding
{
	public override FindingType Type => FindingType.DataValidation;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.DataValidation;
}
