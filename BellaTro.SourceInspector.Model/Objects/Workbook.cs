/*
 * Describes a workbook file, identified by the id passed in and its full path, from which the file
 * name is taken. Settable fields hold a custom path, an analyzed flag, the size in bytes and the
 * last-modified time and author, and none of them affect equality.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class Workbook : IExcelObject
{
    public int Id { get; set; }

    /// <summary>
    /// Unlike the external objects, which fix this at -1, it takes the number given to the
    /// constructor.
    /// </summary>
    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.Workbook;

    public string DisplayName => FileName;

    public string FileName { get; }

    public string FullPath { get; }

    public string CustomPath { get; set; }

    public bool IsAnalyzed { get; set; }

    public int FileSizeBytes { get; set; }

    public DateTime LastModified { get; set; }

    public string LastModifiedBy { get; set; }

    public Workbook(int workbookId, string fullPath)
    {
        WorkbookId = workbookId;
        // GetFileName keeps the last segment, so C:\Books\q1.xlsx shows as q1.xlsx.
        FileName = System.IO.Path.GetFileName(fullPath);
        FullPath = fullPath;
    }

    public override bool Equals(object obj) =>
        obj is Workbook that &&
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
