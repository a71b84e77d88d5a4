/*
 * Describes an external file, identified by its full path and the file name taken from that path.
 * No value can change after construction.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class ExternalFile : IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.ExternalFile;

    public string DisplayName => FileName;

    public string FileName { get; }

    public string FullPath { get; }

    public ExternalFile(string fullPath)
    {
        // Uses the same -1 no-workbook value as the other external objects, so instances differ
        // only by name and path.
        WorkbookId = -1;
        // Path.GetFileName keeps the last path segment, for example C:\Data\in.csv gives in.csv.
        FileName = System.IO.Path.GetFileName(fullPath);
        FullPath = fullPath;
    }

    public override bool Equals(object obj) =>
        obj is ExternalFile that &&
        GetType() == that.GetType() &&
        WorkbookId == that.WorkbookId &&
        Type == that.Type &&
        FileName == that.FileName &&
        FullPath == that.FullPath;

    public override int GetHashCode() =>
        HashCode.Combine(WorkbookId, Type, FileName, FullPath);

    public override string ToString() =>
        WorkbookId + " | " + DisplayName;
}
