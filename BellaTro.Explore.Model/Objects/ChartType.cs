/*
 * Chart kinds a Chart can report; Column, the first value, is Chart.Type's default.
 */
namespace BellaTro.Explore.Model.Objects;

public enum ChartType
{
    Column,
    Line,
    Pie,
    Bar,
    Area,
    Scatter,
    Map,
    Stock,
    Surface,
    Radar,
    Treemap,
    Sunburst,
    Histogram,
    BoxWhisker,
    Waterfall,
    Funnel,
    Combo,
}
