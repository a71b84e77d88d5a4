/*
 * Describes one query with its group, connection name and kind. The PowerQuery fields are all
 * optional, including a string-to-string item map and a parameter value.
 */
namespace BellaTro.Explore.Model.Objects;

public class Query : IExcelObject
{
    public string Id { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string? GroupName { get; set; }
    public string? ConnectionName { get; set; }

    public QueryType QueryType { get; set; }
    public string? PowerQuery { get; set; }
    public Dictionary<string, string>? PowerQueryItems { get; set; }
    public string? PowerQueryParameterValue { get; set; }
}
