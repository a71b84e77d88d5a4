namespace BellaTro.Explore.API.Models;

/// <summary>
/// Request to export an analysis result to an Excel file, optionally limited to one object type and/or worksheet.
/// </summary>
public class ExportRequest
{
    public string Destination { get; set; } = null!;
    /// <summary>
    /// A null filter leaves that part of the export unrestricted.
    /// </summary>
    public string? FilterObjectType { get; set; }
    public string? FilterWorksheet { get; set; }
}
