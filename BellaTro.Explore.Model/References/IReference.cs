/*
 * Untyped view of a reference, which lets AnalysisResult hold every reference kind in one list.
 */
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Model.References;

public interface IReference
{
    IExcelObject From { get; }
    IExcelObject To { get; }
}
