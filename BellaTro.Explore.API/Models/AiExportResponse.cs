namespace BellaTro.Explore.API.Models;

/// <summary>
/// Response of the AI export endpoint: paths of the exported workbook, the prompt file and the visualization.
/// </summary>
public class AiExportResponse
{
    /// <summary>
    /// All three are null! defaults and stay null unless assigned.
    /// </summary>
    public string ExportPath { get; set; } = null!;
    public string PromptPath { get; set; } = null!;
    public string VisualizationPath { get; set; } = null!;
}
