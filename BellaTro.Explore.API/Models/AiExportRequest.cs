namespace BellaTro.Explore.API.Models;

/// <summary>
/// Request of the AI export endpoint: the prompt to save next to the export.
/// </summary>
public class AiExportRequest
{
    /// <summary>
    /// null! only silences the nullable warning; a missing prompt stays null.
    /// </summary>
    public string Prompt { get; set; } = null!;
}
