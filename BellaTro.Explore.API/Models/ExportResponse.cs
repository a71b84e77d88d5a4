namespace BellaTro.Explore.API.Models;

/// <summary>
/// Response of the export endpoint.
/// </summary>
public class ExportResponse
{
    /// <summary>
    /// null! defaults stay null unless assigned before serialization.
    /// </summary>
    public string Message { get; set; } = null!;
    public string Path { get; set; } = null!;
}
