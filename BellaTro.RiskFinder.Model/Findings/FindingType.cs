/*
 * Kind of object a finding concerns; Formula has no matching ExcelLinkType member.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public enum FindingType
{
	Workbook,
	Worksheet,
	Cell,
	Formula,
	Chart,
	ConditionalFormat,
	DataValidation,
	DefinedName,
	Picture,
	PivotTable,
	VbaProject,
	VbaModule,
	VbaProcedure
}
