namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Response of the save endpoint.
/// </summary>
public class SaveResponse
{
	public string Message { get; set; }
}
