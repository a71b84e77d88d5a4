namespace BellaTro.SourceInspector.Model.Objects;

public interface IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type { get; }

    public string DisplayName { get; }
}

public enum ObjectType
{
    CellRange,
    DefinedName,
    PivotTable,
    Workbook,
    Query,
    Connection,
    ExternalDatabase,
    ExternalFile,
    ExternalFolder,
    ExternalWebsite
}
