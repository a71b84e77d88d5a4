using System.Collections.Generic;

namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Request to create an AI prompt: the prompt text and the user's finding statuses and notes for the export.
/// </summary>
public class AiExportRequest
{
	public string Prompt { get; set; }

	/// <summary>
	/// Keys are strings here, unlike the int keys of SaveRequest and RestoreResponse.
	/// </summary>
	public Dictionary<string, string> FindingStatuses { get; set; }
	public Dictionary<string, string> FindingNotes { get; set; }
	public Dictionary<string, string> InspectionNotes { get; set; }
}
