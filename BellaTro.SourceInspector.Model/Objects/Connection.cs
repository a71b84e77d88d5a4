/*
 * Holds a named connection inside a workbook, identified by workbook id and connection name. Type,
 * description, connection string, command and destination range are set after construction and
 * play no part in equality or hashing, so changing them never moves an instance within a set.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class Connection : IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.Connection;

    public string DisplayName => ConnectionName;

    public string ConnectionName { get; }

    public string ConnectionType { get; set; }

    public string Description { get; set; }

    public string ConnectionString { get; set; }

    public string CommandType { get; set; }

    public string CommandText { get; set; }

    public string DestinationRange { get; set; }

    public Connection(int workbookId, string connectionName)
    {
        WorkbookId = workbookId;
        ConnectionName = connectionName;
    }

    /// <summary>
    /// Type is a constant for each class, so once GetType matches, comparing Type adds no further
    /// filter.
    /// </summary>
    public override bool Equals(object obj) =>
        obj is Connection that &&
        GetType() == that.GetType() &&
        WorkbookId == that.WorkbookId &&
        Type == that.Type &&
        ConnectionName == that.ConnectionName;

    public override int GetHashCode() =>
        HashCode.Combine(WorkbookId, Type, ConnectionName);

    public override string ToString() =>
        WorkbookId + " | " + DisplayName;
}
