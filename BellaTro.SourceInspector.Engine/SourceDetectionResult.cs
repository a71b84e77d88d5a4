/*
 * Holds what source detection found: objects, endpoints, a set of edges, and workbooks keyed by
 * string.
 */
using System.Collections.Generic;
using BellaTro.SourceInspector.Model.Objects;

namespace BellaTro.SourceInspector.Engine;

public class SourceDetectionResult
{
    public List<IExcelObject> Objects { get; set; }
    public List<IExcelObject> Endpoints { get; set; }
    public HashSet<Edge> Edges { get; set; }
    public Dictionary<string, Workbook> Workbooks { get; set; }
}
