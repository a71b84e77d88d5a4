namespace BellaTro.Explore.API.Models;

/// <summary>
/// Response of the initialize endpoint: version and license status.
/// </summary>
public class InitializeResponse
{
    public string ApiVersion { get; set; } = null!;
    public bool LicenseValid { get; set; }
    /// <summary>
    /// May stay null, unlike ApiVersion, which is declared non-nullable.
    /// </summary>
    public string? LicenseMessage { get; set; }
}
