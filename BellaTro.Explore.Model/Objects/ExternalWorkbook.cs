/*
 * A linked workbook source whose file name, full path and hidden flag are fixed at construction.
 * Equality ignores Id but includes IsHidden, so the same path seen once hidden and once visible
 * gives two unequal sources. The hash uses the same fields.
 */
namespace BellaTro.Explore.Model.Objects;

public class ExternalWorkbook(string fileName, string fullPath, bool isHidden) : ExternalSource
{
    public override ExternalSourceType Type => ExternalSourceType.Workbook;

    public string FileName { get; } = fileName;
    public string FullPath { get; } = fullPath;
    public bool IsHidden { get; } = isHidden;

    public override bool Equals(object? obj)
    {
        return obj is ExternalWorkbook other
               && GetType() == other.GetType()
               && Type == other.Type
               && FileName == other.FileName
               && FullPath == other.FullPath
               && IsHidden == other.IsHidden;
    }

    public override int GetHashCode() => HashCode.Combine(Type, FileName, FullPath, IsHidden);
}
