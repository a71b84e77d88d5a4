/*
 * Yields, lazily, one reference from each conditional format rule to every distinct object its
 * formulas name. Formulas not starting with '=' are skipped. Each rule's results are collected in
 * a set first, so a target named by several of its formulas appears once.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Engine.References;

public class ConditionalFormatReferenceGenerator : ReferenceGenerator
{
    private readonly List<ConditionalFormatRule> _conditionalFormatRules;

    public ConditionalFormatReferenceGenerator(List<ConditionalFormatRule> conditionalFormatRules, ReferenceObjects excelObjects, ILogger logger) : base(excelObjects, logger)
    {
        _conditionalFormatRules = conditionalFormatRules;
    }

    public IEnumerable<ConditionalFormatRuleReference> GetReferences()
    {
        foreach (ConditionalFormatRule rule in _conditionalFormatRules)
        {
            // Reassigned for each rule before any of its formulas go to AnalyzeFormula. The label
            // passed alongside names the rule by sheet and cell ranges.
            _currentWorksheet = rule.Worksheet;

            HashSet<IExcelObject> objects = new();
            foreach (string formula in rule.Formulas)
            {
                if (formula.StartsWith('='))
                {
                    objects.UnionWith(AnalyzeFormula(formula, $"conditional format rule {rule.Worksheet}!{rule.CellRanges}"));
                }
            }

            foreach (IExcelObject obj in objects)
            {
                yield return new ConditionalFormatRuleReference
                {
                    From = rule,
                    To = obj
                };
            }
        }
    }
}
