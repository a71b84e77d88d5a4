/*
 * Gives all ten inspected object kinds one shape: a settable Id, the owning workbook id, a kind
 * tag and a display label. The attributes make System.Text.Json serialize each listed class with
 * its own properties.
 */
using System.Text.Json.Serialization;

namespace BellaTro.SourceInspector.Model.Objects;

// The result lists its objects as IExcelObject: serialize each with its own properties.
[JsonDerivedType(typeof(CellRange))]
[JsonDerivedType(typeof(DefinedName))]
[JsonDerivedType(typeof(PivotTable))]
[JsonDerivedType(typeof(Workbook))]
[JsonDerivedType(typeof(Query))]
[JsonDerivedType(typeof(Connection))]
[JsonDerivedType(typeof(ExternalDatabase))]
[JsonDerivedType(typeof(ExternalFile))]
[JsonDerivedType(typeof(ExternalFolder))]
[JsonDerivedType(typeof(ExternalWebsite))]
public interface IExcelObject
{
    /// <summary>
    /// This is the only settable member, and no implementation's Equals reads it.
    /// </summary>
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type { get; }

    public string DisplayName { get; }
}

/// <summary>
/// Each implementing class returns one fixed member from its Type property.
/// </summary>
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
