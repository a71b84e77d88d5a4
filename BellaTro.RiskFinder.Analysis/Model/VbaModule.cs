/*
 * Carries one VBA module's name, type, code, line count and worksheet.
 */
namespace BellaTro.RiskFinder.Analysis.Model;

public class VbaModule
{
    public string Name { get; set; }
    public VbaModuleType Type { get; set; }
    public string Code { get; set; }
    public int LineCount { get; set; }

    public string Worksheet { get; set; }
}
