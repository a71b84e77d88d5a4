/*
 * Body of the export request: only the destination to write to.
 */
namespace BellaTro.SourceInspector.API.Models;

public class ExportRequest
{
    public string Destination { get; set; }
}
