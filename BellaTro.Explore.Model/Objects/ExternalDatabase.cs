/*
 * A database source identified by type, server and database name, all fixed at construction.
 * Equality compares these values and the exact runtime type but not Id, so two sources found
 * separately with the same server and database are equal. The hash uses the same fields.
 */
namespace BellaTro.Explore.Model.Objects;

public class ExternalDatabase(string databaseType, string server, string database) : ExternalSource
{
    public string DatabaseType { get; } = databaseType;
    public string Server { get; } = server;
    public string Database { get; } = database;

    public override ExternalSourceType Type => ExternalSourceType.Database;

    public override bool Equals(object? obj)
    {
        return obj is ExternalDatabase other
               && GetType() == other.GetType()
               && Type == other.Type
               && DatabaseType == other.DatabaseType
               && Server == other.Server
               && Database == other.Database;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Type, DatabaseType, Server, Database);
    }
}
