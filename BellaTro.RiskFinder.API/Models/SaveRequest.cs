using System.Collections.Generic;

namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Request to save the progress of an inspection result: finding statuses, finding notes and inspection notes.
/// </summary>
public class SaveRequest
{
	/// <summary>
	/// Keyed by finding id; InspectionNotes is keyed by inspection id.
	/// </summary>
	public Dictionary<int, string> FindingStatuses { get; set; }
	public Dictionary<int, string> FindingNotes { get; set; }
	public Dictionary<int, string> InspectionNotes { get; set; }
}
