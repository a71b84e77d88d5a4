namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Response of the AI export endpoint: paths of the exported workbook and the prompt file.
/// </summary>
public class AiExportResponse
{
	public string ExportPath { get; set; }
	/// <summary>
	/// Both paths are returned to the caller after the export.
	/// </summary>
	public string PromptPath { get; set; }
}
