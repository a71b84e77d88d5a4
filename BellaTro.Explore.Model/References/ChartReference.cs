/*
 * Links a Chart to any analysed object; both ends serialize as Ids.
 */
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Model.References;

public class ChartReference : Reference<Chart, IExcelObject>;
