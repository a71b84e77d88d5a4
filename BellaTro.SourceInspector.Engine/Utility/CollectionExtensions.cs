using System.Data.Common;
namespace BellaTro.SourceInspector.Engine.Utility;

public static class CollectionExtensions
{
    public static object GetValueOrDefault(this DbConnectionStringBuilder x, string k)
    {
        return x.TryGetValue(k, out var r) ? r : null;
    }
}
