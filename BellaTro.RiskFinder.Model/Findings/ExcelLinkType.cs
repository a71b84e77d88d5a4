/*
 * Kinds of Excel object a finding can link to, each with a fixed value; None means no link.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public enum ExcelLinkType
{
	None = 0,
	Cell = 1,
	Chart = 2,
	ConditionalFormat = 3,
	DataValidation = 4,
	DefinedName = 5,
	Picture = 6,
	PivotTable = 7,
	VbaProject = 8,
	VbaModule = 9,
	VbaProcedure = 10,
	Worksheet = 11
}
