/*
 * Export reply: a message text and a path.
 */
namespace BellaTro.SourceInspector.API.Models;

public class ExportResponse
{
    public string Message { get; set; }

    public string Path { get; set; }
}
