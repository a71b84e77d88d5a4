using System;
using System.Collections.Generic;
using BellaTro.RiskFinder.Model.Categories;
using BellaTro.RiskFinder.Model.Inspections;

namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Response of the initialize endpoint: version, license status, inspections and saved files.
/// </summary>
public class InitializeResponse
{
	public string ApiVersion { get; set; }
	public bool LicenseValid { get; set; }
	public string LicenseMessage { get; set; }

	public List<Category> Categories { get; set; }
	public List<Inspection> Inspections { get; set; }

	public Dictionary<string, DateTime> SavedFiles { get; set; }
}
