/*
 * Prepare reply: the list of worksheets from the model objects.
 */
using BellaTro.SourceInspector.Model.Objects;

namespace BellaTro.SourceInspector.API.Models;

public class PrepareResponse
{
    public List<Worksheet> Worksheets { get; set; }
}
