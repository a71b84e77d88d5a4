/*
 * Grades a parsed worksheet formula on four complexity measures (length, nesting depth, operation
 * count and reference count). Each check returns a finding level, or null when the measure is
 * below its threshold. ComplexFormulaResult calls the four checks. AdditionalCharacteristicsText
 * then turns that result back into one sentence listing the measures that fired, with the
 * formula's own numbers filled in. The checks depend only on the formula's counts.
 */
using System.Collections.Generic;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Helpers;

public static class ComplexFormulaHelper
{
    /// <summary>
    /// Length has one tier only: 200 characters or more is a Weakness, never a Risk, and 199 gives
    /// null.
    /// </summary>
    public static FindingLevel? IsLongFormula(WorksheetFormula formula)
    {
        if (formula.FormulaLength >= 200)
            return FindingLevel.Weakness;

        return null;
    }

    public static FindingLevel? IsManyNestedFunctions(WorksheetFormula formula)
    {
        var nestingLevel = formula.NestingLevel;

        switch (nestingLevel)
        {
            // Depths 5 and 6 are a Weakness and 7 and up a Risk; anything below 5, including 0,
            // falls to default and gives null.
            case >= 5 and <= 6:
                return FindingLevel.Weakness;
            case >= 7:
                return FindingLevel.Risk;
            default:
                return null;
        }
    }

    public static FindingLevel? IsManyOperations(WorksheetFormula formula)
    {
        var operationCount = formula.OperationCount;

        // Same two-tier shape as nesting: 8 or 9 operations is a Weakness, 10 or more a Risk, and
        // fewer than 8 gives null.
        switch (operationCount)
        {
            case >= 8 and <= 9:
                return FindingLevel.Weakness;
            case >= 10:
                return FindingLevel.Risk;
            default:
                return null;
        }        
    }

    public static FindingLevel? IsManyReferences(WorksheetFormula formula)
    {
        var referenceCount = formula.ReferenceCount;
        
        // References use wider bands: 10 to 19 is a Weakness and 20 or more a Risk.
        switch (referenceCount)
        {
            case >= 10 and <= 19:
                return FindingLevel.Weakness;
            case >= 20:
                return FindingLevel.Risk;
            default:
                return null;
        }
    }

    /// <summary>
    /// The bool flags let a caller leave a measure out of the sentence. A measure is listed only
    /// when its flag is set and its level in result is non-null, always in the fixed order nesting,
    /// operations, references, length.
    /// </summary>
    public static string AdditionalCharacteristicsText(ComplexFormulaResult result, WorksheetFormula formula, bool manyNestedFunctions = true, bool manyOperations = true, bool manyReferences = true, bool longFormula = true)
    {
        var characteristicLines = new List<string>();

        if (manyNestedFunctions && result.ManyNestedFunctions != null)
            characteristicLines.Add(GetComplexFormulaText(ManyNestedFunctionsTexts.LocationText1)
                .Replace("{NestingLevel}", formula.NestingLevel.ToString()));
        
        if (manyOperations && result.ManyOperations != null)
            characteristicLines.Add(GetComplexFormulaText(ManyOperationsTexts.LocationText1)
                .Replace("{OperationCount}", formula.OperationCount.ToString()));
        
        if (manyReferences && result.ManyReferences != null)
            characteristicLines.Add(GetComplexFormulaText(ManyReferencesTexts.LocationText1)
                .Replace("{ReferenceCount}", formula.ReferenceCount.ToString()));
        
        if (longFormula && result.LongFormula != null)
            characteristicLines.Add(GetComplexFormulaText(LongFormulaTexts.LocationText1)
                .Replace("{FormulaLength}", formula.FormulaLength.ToString()));
        
        // With nothing to list the result is an empty string rather than a bare "Also note"
        // sentence; otherwise the fragments are joined by ToPrettyCommas after "this formula".
        return !characteristicLines.Any() ? "" : $"Also note that this formula {characteristicLines.ToPrettyCommas()}.";
    }

    /// <summary>
    /// Turns a full sentence into a fragment that can follow "this formula": every exact-case "This
    /// formula " is removed and all trailing periods are trimmed.
    /// </summary>
    private static string GetComplexFormulaText(string locationText)
    {
        return locationText
            .Replace("This formula ", "")
            .TrimEnd('.');
    }
}
