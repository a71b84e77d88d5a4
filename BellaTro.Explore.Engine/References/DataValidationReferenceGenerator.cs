/*
 * Yields a reference from each data validation rule to every distinct object named by its two
 * formulas. Either formula is analyzed only when it is non-null and starts with '='. The set
 * merges hits from both, so a target used in Formula1 and Formula2 appears once per rule.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Engine.References;

public class DataValidationReferenceGenerator : ReferenceGenerator
{
    private readonly List<DataValidationRule> _dataValidationRules;

    public DataValidationReferenceGenerator(List<DataValidationRule> dataValidationRules, ReferenceObjects excelObjects, ILogger logger) : base(excelObjects, logger)
    {
        _dataValidationRules = dataValidationRules;
    }

    public IEnumerable<DataValidationRuleReference> GetReferences()
    {
        foreach (DataValidationRule rule in _dataValidationRules)
        {
            // Overwritten for each rule before analysis. Because enumeration is lazy, it changes
            // only as the caller pulls results.
            _currentWorksheet = rule.Worksheet;

            HashSet<IExcelObject> objects = new();
            if (rule.Formula1 != null && rule.Formula1.StartsWith('='))
            {
                objects.UnionWith(AnalyzeFormula(rule.Formula1, $"data validation rule {rule.Worksheet}!{rule.CellRanges}"));
            }
            if (rule.Formula2 != null && rule.Formula2.StartsWith('='))
            {
                objects.UnionWith(AnalyzeFormula(rule.Formula2, $"data validation rule {rule.Worksheet}!{rule.CellRanges}"));
            }

            foreach (IExcelObject obj in objects)
            {
                yield return new DataValidationRuleReference
                {
                    From = rule,
                    To = obj
                };
            }
        }
    }
}
