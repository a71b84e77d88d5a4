using System.Collections.Generic;

namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Restored (or imported) finding statuses, finding notes and inspection notes.
/// </summary>
public class RestoreResponse
{
	public string Message { get; set; }

	/// <summary>
	/// Keyed by finding id; InspectionNotes is keyed by inspection id.
	/// </summary>
	public Dictionary<int, string> FindingStatuses { get; set; }
	public Dictionary<int, string> FindingNotes { get; set; }
	public Dictionary<int, string> InspectionNotes { get; set; }
}
