/*
 * Saved record of a result, keyed by Guid. It stores the API version, the source file path and its
 * last-modified time, the save date, and user data for findings and inspections.
 */
using System;
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model;

public class SavedResult
{
	public Guid Guid { get; set; }
	public string ApiVersion { get; set; }

	public string FilePath { get; set; }
	public DateTime FileLastModified { get; set; }

	public DateTime SaveDate { get; set; }

	public List<FindingUserData> FindingUserData { get; set; }
	public List<InspectionUserData> InspectionUserData { get; set; }
}

/// <summary>
/// Identifies its finding by inspection id plus a location string, not by finding id.
/// </summary>
public class FindingUserData
{
	public int InspectionId { get; set; }
	public string Location { get; set; }

	public string Status { get; set; }

	public string Note { get; set; }

}

public class InspectionUserData
{
	public int InspectionId { get; set; }
	public string Note { get; set; }
}
