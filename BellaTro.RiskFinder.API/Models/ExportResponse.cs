namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Response of the export endpoint.
/// </summary>
public class ExportResponse
{
	public string Message { get; set; }
	public string Path { get; set; }
}
