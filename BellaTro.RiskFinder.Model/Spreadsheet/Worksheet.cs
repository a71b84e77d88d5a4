/*
 * One worksheet's id, name, position index and hidden flag, with findings per inspection and a
 * count summary for that sheet.
 */
using BellaTro.RiskFinder.Model.Inspections;
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model.Spreadsheet;

public class Worksheet
{
	public int Id { get; set; }
	public string Name { get; set; }
	public int Index { get; set; }
	public bool IsHidden { get; set; }

	public List<InspectionFindings> Inspections { get; set; }
	public FindingSummary FindingSummary { get; set; }
}
