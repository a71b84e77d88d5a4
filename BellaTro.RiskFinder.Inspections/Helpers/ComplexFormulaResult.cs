/*
 * Runs all four ComplexFormulaHelper checks once on a formula and keeps their levels, together
 * with how many of them produced a level.
 */
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Helpers;

public class ComplexFormulaResult
{
    public FindingLevel? LongFormula { get; }
    public FindingLevel? ManyNestedFunctions { get; }
    public FindingLevel? ManyOperations { get; }
    public FindingLevel? ManyReferences { get; }
    /// <summary>
    /// Ranges from 0 to 4; a check is counted when its level is non-null, whatever that level is.
    /// </summary>
    public int FindingCount { get; }

    public ComplexFormulaResult(WorksheetFormula formula)
    {
        LongFormula = ComplexFormulaHelper.IsLongFormula(formula);
        ManyNestedFunctions = ComplexFormulaHelper.IsManyNestedFunctions(formula);
        ManyOperations = ComplexFormulaHelper.IsManyOperations(formula);
        ManyReferences = ComplexFormulaHelper.IsManyReferences(formula);

        // Must run after the four assignments above, since GetFindingCount reads those properties.
        FindingCount = GetFindingCount();
    }

    private int GetFindingCount()
    {
        var findingCount = 0;

        if (LongFormula is not null)
            findingCount++;
        if (ManyReferences is not null)
            findingCount++;
        if (ManyOperations is not null)
            findingCount++;
        if (ManyNestedFunctions is not null)
            findingCount++;

        return findingCount;
    }
}
