/*
 * Defines five VBA module kinds, with Module as the zero default.
 */
namespace BellaTro.RiskFinder.Analysis.Model
{
    public enum VbaModuleType
    {
        Module,
        Workbook,
        Worksheet,
        Class,
        UserForm
    }
}
