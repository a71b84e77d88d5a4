/*
 * Workbook-level circular reference finding, used when a chain's first link is not a cell;
 * Aggregate passes it through ungrouped.
 */
using System.Collections.Generic;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class CircularReferenceWorkbookFinding : WorkbookFinding, ICircularReferenceFinding
{
	public List<(string location, string formula)> Locations { get; set; }
	public List<string> Formulas { get; set; }
	public List<List<int>> FormulasHighlights { get; set; }
	public int Signature { get; set; }
}
