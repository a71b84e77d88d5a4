/*
 * A VBA module reference that also records a line number.
 */
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Model.References;

public class VbaReference : Reference<VbaModule, IExcelObject>
{
    public int LineNumber { get; set; }
}
