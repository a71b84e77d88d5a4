/*
 * A folder source built from a full path. FolderName is the last path segment given by
 * Path.GetFileName, which is empty when the path ends in a separator. Equality ignores Id and
 * compares runtime type, FolderName and FullPath.
 */
namespace BellaTro.Explore.Model.Objects;

public class ExternalFolder : ExternalSource
{
    public override ExternalSourceType Type => ExternalSourceType.Folder;

    public string FolderName { get; }
    public string FullPath { get; }

    public ExternalFolder(string fullPath)
    {
        FolderName = Path.GetFileName(fullPath);
        FullPath = fullPath;
    }

    public override bool Equals(object? obj)
    {
        return obj is ExternalFolder other
               && GetType() == other.GetType()
               && Type == other.Type
               && FolderName == other.FolderName
               && FullPath == other.FullPath;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Type, FolderName, FullPath);
    }
}
