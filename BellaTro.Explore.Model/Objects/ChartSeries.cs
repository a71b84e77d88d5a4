/*
 * One chart series: its name plus X and Y value strings.
 */
namespace BellaTro.Explore.Model.Objects;

public class ChartSeries
{
    public string Name { get; set; } = null!;
    public string XValues { get; set; } = null!;
    public string YValues { get; set; } = null!;
}
