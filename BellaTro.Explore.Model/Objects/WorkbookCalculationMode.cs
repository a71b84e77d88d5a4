/*
 * Recalculation modes a workbook can report; Automatic is the default.
 */
namespace BellaTro.Explore.Model.Objects;

public enum WorkbookCalculationMode
{
    Automatic,
    AutomaticExceptDataTables,
    Manual,
}
