/*
 * Describes a database outside any workbook, identified by database type, server and an optional
 * database name. Nothing after construction can change its identity.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class ExternalDatabase : IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.ExternalDatabase;

    /// <summary>
    /// A null Database drops the suffix: server S with database D shows "S, D", and with no
    /// database only "S".
    /// </summary>
    public string DisplayName => Server + (Database != null ? ", " + Database : "");

    public string DatabaseType { get; }

    public string Server { get; }

    public string Database { get; }

    public ExternalDatabase(string databaseType, string server, string database)
    {
        // -1 stands for no owning workbook. Every instance shares it, so equality comes down to
        // type, server and database.
        WorkbookId = -1;
        DatabaseType = databaseType;
        Server = server;
        Database = database;
    }

    public override bool Equals(object obj) =>
        obj is ExternalDatabase that &&
        GetType() == that.GetType() &&
        WorkbookId == that.WorkbookId &&
        Type == that.Type &&
        DatabaseType == that.DatabaseType &&
        Server == that.Server &&
        Database == that.Database;

    public override int GetHashCode() =>
        HashCode.Combine(WorkbookId, Type, DatabaseType, Server, Database);

    public override string ToString() =>
        WorkbookId + " | " + DisplayName;
}
