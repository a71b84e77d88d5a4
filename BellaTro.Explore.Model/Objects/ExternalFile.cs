/*
 * A file source built from a full path, with FileName taken from it by Path.GetFileName. Equality
 * ignores Id and requires the same runtime type and path. For example, two instances for
 * C:\data\a.csv are equal whatever their Ids.
 */
namespace BellaTro.Explore.Model.Objects;

public class ExternalFile : ExternalSource
{
    public override ExternalSourceType Type => ExternalSourceType.File;

    public string FileName { get; }
    public string FullPath { get; }

    public ExternalFile(string fullPath)
    {
        FileName = Path.GetFileName(fullPath);
        FullPath = fullPath;
    }

    public override bool Equals(object? obj)
    {
        return obj is ExternalFile other
               && GetType() == other.GetType()
               && Type == other.Type
               && FileName == other.FileName
               && FullPath == other.FullPath;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Type, FileName, FullPath);
    }
}
