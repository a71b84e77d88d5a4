namespace BellaTro.RiskFinder.Inspections.Implementation;

/// <summary>
/// Ids of the inspections that take their id from this list instead of a number of their own.
/// The values are free ids next to the other inspections of their category.
/// </summary>
public enum WorkbookRisks
{
    /// <summary>
    /// Each value is an inspection id. A duplicate id makes the dictionary in InspectionInfo throw
    /// when it is built.
    /// </summary>
    FormulaInterruptedByOtherFormula = 42,
    FormulaWithExternalReference = 59,
}
