namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Request to restore progress. The restore endpoint takes the inspection result from the route only.
/// </summary>
public class RestoreRequest
{
}
