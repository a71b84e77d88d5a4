/*
 * Describes one VBA module: its name, kind, source code, line count and worksheet.
 */
namespace BellaTro.Explore.Model.Objects;

public class VbaModule : IExcelObject
{
    public string Id { get; set; } = null!;
    public string Name { get; set; } = null!;
    public VbaModuleType Type { get; set; }
    public string Code { get; set; } = null!;
    public int LineCount { get; set; }
    public string Worksheet { get; set; } = null!;
}
