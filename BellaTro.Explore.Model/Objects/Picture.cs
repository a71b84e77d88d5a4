/*
 * Describes one picture: its location, name, format, size in centimetres, an optional source and
 * optional raw bytes.
 */
namespace BellaTro.Explore.Model.Objects;

public class Picture : IExcelObject
{
    public string Id { get; set; } = null!;
    public string? Worksheet { get; set; }
    public string CellRange { get; set; } = null!;
    public string Name { get; set; } = null!;

    public ImageType ImageType { get; set; }
    public double HeightCm { get; set; }
    public double WidthCm { get; set; }
    public string? Source { get; set; }
    public byte[]? Bytes { get; set; }
}
