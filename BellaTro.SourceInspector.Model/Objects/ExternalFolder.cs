/*
 * Describes an external folder, identified by its full path and the last segment of that path. No
 * value can change after construction.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class ExternalFolder : IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.ExternalFolder;

    public string DisplayName => FolderName;

    public string FolderName { get; }

    public string FullPath { get; }

    public ExternalFolder(string fullPath)
    {
        WorkbookId = -1;
        // GetFileName returns what follows the last separator: C:\Share gives Share, but C:\Share\
        // yields no folder name.
        FolderName = System.IO.Path.GetFileName(fullPath);
        FullPath = fullPath;
    }

    public override bool Equals(object obj) =>
        obj is ExternalFolder that &&
        GetType() == that.GetType() &&
        WorkbookId == that.WorkbookId &&
        Type == that.Type &&
        FolderName == that.FolderName &&
        FullPath == that.FullPath;

    public override int GetHashCode() =>
        HashCode.Combine(WorkbookId, Type, FolderName, FullPath);

    public override string ToString() =>
        WorkbookId + " | " + DisplayName;
}
