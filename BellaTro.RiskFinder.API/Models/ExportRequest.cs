using System.Collections.Generic;

namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Request to export an inspection result to an Excel file, with the user's finding statuses and notes.
/// </summary>
public class ExportRequest
{
	public string Destination { get; set; }

	/// <summary>
	/// Keys are strings here, unlike the int keys of SaveRequest and RestoreResponse.
	/// </summary>
	public Dictionary<string, string> FindingStatuses { get; set; }
	public Dictionary<string, string> FindingNotes { get; set; }
	public Dictionary<string, string> InspectionNotes { get; set; }
}
