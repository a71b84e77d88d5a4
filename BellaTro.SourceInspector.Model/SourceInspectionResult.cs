/*
 * Gathers one inspection run: a Guid, every object found, the links between them, the workbooks
 * involved and a list of endpoint positions.
 */
using BellaTro.SourceInspector.Model.Objects;

namespace BellaTro.SourceInspector.Model;

public class SourceInspectionResult
{
    public Guid Guid { get; set; }

    public List<IExcelObject> Objects { get; set; }

    public List<int> Endpoints { get; set; }

    public List<Edge> Edges { get; set; }

    public List<Workbook> Workbooks { get; set; }

    /// <summary>
    /// Reads each endpoint as a position in Objects, so endpoints [0, 2] return the first and third
    /// objects, and a position outside the list throws ArgumentOutOfRangeException.
    /// </summary>
    public List<IExcelObject> GetEndpoints() =>
        Endpoints.ConvertAll(id => Objects[id]);
}
