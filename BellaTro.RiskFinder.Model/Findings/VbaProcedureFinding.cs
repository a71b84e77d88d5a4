/*
 * Finding on one VBA procedure, adding its name, type and code location to the module details.
 */
using BellaTro.RiskFinder.Analysis.Model;

namespace BellaTro.RiskFinder.Model.Findings;

public abstract class VbaProcedureFinding : VbaModuleFinding
{
	public override FindingType Type => FindingType.VbaProcedure;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.VbaProcedure;

	public string ProcedureName { get; set; }
	public VbaProcedureType ProcedureType { get; set; }

	public VbaCodeLocation Location { get; set; }

	public override string DisplayLocation => $"Module {ModuleName}, {ProcedureType} {ProcedureName}, lines {Location.StartLine}:{Location.EndLine}";
}
