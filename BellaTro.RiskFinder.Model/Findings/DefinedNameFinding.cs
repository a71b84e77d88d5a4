/*
 * Finding on a workbook defined name, shown as Defined name followed by the quoted name. It
 * carries the name's formula and an integer list, FormulaHighlights.
 */
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model.Findings;

public abstract class DefinedNameFinding : Finding
{
	public override FindingType Type => FindingType.DefinedName;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.DefinedName;
	public override string DisplayLocation => $"Defined name \"{Name}\"";

	public string Worksheet { get; set; }
	public string Name { get; set; }
	public string Formula { get; set; }
	public List<int> FormulaHighlights { get; set; }
}
