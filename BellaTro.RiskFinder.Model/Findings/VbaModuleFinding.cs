/*
 * VBA finding narrowed to one module. It records the module's name and type and is displayed as
 * Module followed by that name.
 */
using BellaTro.RiskFinder.Analysis.Model;

namespace BellaTro.RiskFinder.Model.Findings;

public abstract class VbaModuleFinding : VbaFinding
{
	public override FindingType Type => FindingType.VbaModule;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.VbaModule;

	public string ModuleName { get; set; }
	public VbaModuleType ModuleType { get; set; }

	public override string DisplayLocation => $"Module {ModuleName}";
}
