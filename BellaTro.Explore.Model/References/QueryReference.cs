/*
 * A Query reference that also records start and stop index positions.
 */
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Model.References;

public class QueryReference : Reference<Query, IExcelObject>
{
    public int StartIndex { get; set; }
    public int StopIndex { get; set; }
}
