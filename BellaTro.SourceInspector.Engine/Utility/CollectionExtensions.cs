/*
 * Reads a connection string key and returns null, not an exception, when it is absent.
 */
using System.Data.Common;
namespace BellaTro.SourceInspector.Engine.Utility;

public static class CollectionExtensions
{
    public static object GetValueOrDefault(this DbConnectionStringBuilder builder, string key)
    {
        return builder.TryGetValue(key, out var value) ? value : null;
    }
}
