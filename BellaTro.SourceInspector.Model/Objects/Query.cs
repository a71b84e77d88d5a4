/*
 * Holds a query of a workbook, identified only by workbook id and query name. Connection name,
 * kind, Power Query text, items, parameter value and destination range are all set after
 * construction, and none of them affect Equals or GetHashCode.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class Query : IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.Query;

    public string DisplayName => QueryName;

    public string QueryName { get; }

    public string ConnectionName { get; set; }

    public QueryType QueryType { get; set; }

    public string PowerQuery { get; set; }

    /// <summary>
    /// Starts out null, because the constructor never assigns it.
    /// </summary>
    public Dictionary<string, string> PowerQueryItems { get; set; }

    public string PowerQueryParameterValue { get; set; }

    public string DestinationRange { get; set; }

    public Query(int workbookId, string queryName)
    {
        WorkbookId = workbookId;
        QueryName = queryName;
    }

    public override bool Equals(object obj) =>
        obj is Query that &&
        GetType() == that.GetType() &&
        WorkbookId == that.WorkbookId &&
        Type == that.Type &&
        QueryName == that.QueryName;

    public override int GetHashCode() =>
        HashCode.Combine(WorkbookId, Type, QueryName);

    public override string ToString() =>
        WorkbookId + " | " + DisplayName;
}

/// <summary>
/// Lists the kinds stored in Query.QueryType, a value set freely after construction.
/// </summary>
public enum QueryType
{
    Formula,
    Function,
    Parameter
}
