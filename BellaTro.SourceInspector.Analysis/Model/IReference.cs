/*
 * The common shape of formula references, so cell and defined-name references can be handled
 * alike.
 */
namespace BellaTro.SourceInspector.Analysis.Model;

public interface IReference
{
    public string? ExternalFile { get; }
    
    CellRange? CellRange { get; }

    bool IsAbsoluteStartRow { get; }

    bool IsAbsoluteStartColumn { get; }

    bool IsAbsoluteEndRow { get; }

    bool IsAbsoluteEndColumn { get; }

    int ReferenceIndex { get; set; }

    /// <summary>
    /// A default interface member, so it is reachable only through a value typed as IReference, not
    /// through a CellReference variable.
    /// </summary>
    public bool IsExternal => ExternalFile is not null;
}
