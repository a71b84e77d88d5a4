/*
 * Totals for a workbook's VBA project: protection flag, line count and module count.
 */
namespace BellaTro.Explore.Model.Objects;

public class WorkbookVbaInfo
{
    public bool IsProtected { get; set; }
    public int TotalLineCount { get; set; }
    public int ModuleCount { get; set; }
}
