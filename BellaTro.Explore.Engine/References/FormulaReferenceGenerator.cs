/*
 * Yields one reference from each unique formula to every object AnalyzeFormula finds in it,
 * produced lazily. The current worksheet is set to the formula's sheet before analysis, and the
 * label names the sheet and cell range. Results are passed straight through, with no set to merge
 * repeats.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Engine.References;

public class FormulaReferenceGenerator : ReferenceGenerator
{
    private readonly List<UniqueFormula> _formulas;

    public FormulaReferenceGenerator(List<UniqueFormula> formulas, ReferenceObjects excelObjects, ILogger logger) : base(excelObjects, logger)
    {
        _formulas = formulas;
    }

    public IEnumerable<FormulaReference> GetReferences()
    {
        foreach (UniqueFormula formula in _formulas)
        {
            _currentWorksheet = formula.Worksheet;

            foreach (IExcelObject obj in AnalyzeFormula(formula.Formula, $"{formula.Worksheet}!{formula.CellRange}"))
            {
                yield return new FormulaReference
                {
                    From = formula,
                    To = obj
                };
            }
        }
    }
}
