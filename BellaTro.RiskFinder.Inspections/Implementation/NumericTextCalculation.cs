/*
 * Finds numbers stored as text that feed calculations, in two ways: quoted numeric literals passed
 * directly as arguments, and references whose target cells the analysis classifies as numeric
 * text. Run computes both checks and yields up to two findings, literals first. Both checks skip
 * formula parts listed in ExcludedFunctions. The reference check also narrows conditional
 * aggregates to selected arguments and drops formula cells that evaluate to errors. It picks level
 * and location text from the risk-prone functions involved.
 */
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using System;
using System.Collections.Generic;
using System.Linq;
using XLParser;


namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class NumericTextCalculation : FormulaInspection
    {
        public override int Id => 86;
        public override string Name => "Numeric Text Calculation";
        public override InspectionCategory Category => InspectionCategory.DataIssues;

        /// <summary>
        /// Parts whose FunctionName matches any entry, function names and operator symbols alike,
        /// are ignored by both the literal and the reference check, so numeric text passed to them
        /// is never reported.
        /// </summary>
        private static readonly string[] ExcludedFunctions =
        {
            // https://support.microsoft.com/en-us/office/lookup-and-reference-functions-reference-61f6504b-c0f8-4b0f-a7c7-8daa42c48cab
            // https://support.microsoft.com/en-us/office/text-functions-reference-cb0906cb-c3a1-499e-9877-b60bef909aaa
            // https://support.microsoft.com/en-us/office/operators-in-formulas-and-functions-36d647c1-9c94-4a10-9e56-62afb4c770eb 
            // https://support.microsoft.com/en-us/office/information-functions-reference-c2d69021-d29f-4b26-9eaf-8d6e137e1672
            // https://support.microsoft.com/en-us/office/date-and-time-functions-reference-7fbfd025-0e7b-426d-aa93-258f6a47c6dc
            // https://support.microsoft.com/en-us/office/logic-functions-reference-27653c74-8df3-4651-8d6e-3c549b0c9903
            // https://support.microsoft.com/en-us/office/excel-functions-by-category-5f91f4e9-7b42-46d2-9bd1-63f26a86c0eb?ui=en-US&rs=en-US&ad=US
            // https://support.microsoft.com/en-us/office/faster-alternatives-to-vlookup-or-hlookup-47630cfa-6afd-4a99-ac55-c8eb03b31c2f
            // https://support.microsoft.com/en-us/office/volatile-functions-in-excel-bc03f135-70ed-4f39-ac6d-d5526d7ac85b
            "XLOOKUP", "LOOKUP", "HLOOKUP", "INDEX", "MATCH", "VLOOKUP", "AVERAGEA", "COUNTA", "COUNTBLANK", "STDEVA",
            "STDEVPA", "VARA", "VARPA", "ASC", "CHAR", "CLEAN", "CODE", "CONCAT", "CONCATENATE", "DATEVALUE", "DBCS",
            "DOLLAR", "FIND", "FIXED", "LEFT", "LEFTB", "LOWER", "MID", "NUMBERVALUE", "PROPER", "REPLACE", "REPLACEB",
            "REPT", "RIGHT", "RIGHTB", "SUBSTITUTE", "TEXT", "TEXTJOIN", "TIMEVALUE", "TRIM", "UNICHAR", "UPPER",
            "VALUE", "&", "=", "<>", "ISBLANK", "ISNUMBER", "ISTEXT", "ISNONTEXT", "ISNA", "ISERROR", "ISFORMULA",
            "DAY", "HOUR", "MINUTE", "MONTH", "SECOND", "YEAR", "IF", "IFS", "IFERROR", "IFNA"
        };

        /// <summary>
        /// For these conditional aggregates, GetRestrictedArguments replaces the part's full list
        /// of reference arguments. The Ifs and If lists differ in argument order, which decides the
        /// indices used.
        /// </summary>
        private static readonly string[] RestrictedIfsFunctions = { "SUMIFS", "COUNTIFS", "AVERAGEIFS", "MAXIFS", "MINIFS" };
        private static readonly string[] RestrictedIfFunctions = { "SUMIF", "COUNTIF", "AVERAGEIF" };

        // List extracted from function locations in lookup and reference functions, math and trig, statistical and
        // database functions. https://support.microsoft.com/en-us/office/excel-functions-alphabetical-b3944572-255d-4efb-bb96-c6d90033e188?ui=en-us&rs=en-us&ad=us
        private static readonly string[] RiskProneFunctions =
        {
            "SUM", "SUMIF", "SUMIFS", "SUMPRODUCT", "SUMSQ", "SUMX2MY2", "SUMX2PY2", "SUMXMY2", "PRODUCT", "AGGREGATE",
            "SUBTOTAL", "COUNT", "COUNTIF", "COUNTIFS", "AVERAGE", "AVERAGEIF", "AVERAGEIFS", "MEDIAN", "MODE", "STDEV", "STDEV.S",
            "STDEV.P", "STDEVP", "VAR", "VAR.S", "VAR.P", "MAX", "MIN", "LARGE", "SMALL"
        };

        public NumericTextCalculation(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            var numericTextLiterals = GetNumericTextLiterals(formula);
            var numericTextReferences = GetNumericTextReferences(formula);

            if (numericTextLiterals != null)
                yield return numericTextLiterals;
            if (numericTextReferences != null)
                yield return numericTextReferences;
        }

        private NumericTextCalculationFinding GetNumericTextLiterals(WorksheetFormula formula)
        {
            // A formula consisting of just one constant is never reported as a literal finding.
            if (formula.ParsedFormula.IsSingleConstant()) return null;

            var numericTextLiteralNodes = new List<ParseTreeNode>();
            foreach (var formulaPart in formula.FormulaParts.Where(x => !ExcludedFunctions.Contains(x.FunctionName)))
            {
                foreach (var argumentNode in formulaPart.FunctionArguments)
                {
                    if (IsNumericTextLiteral(argumentNode))
                    {
                        numericTextLiteralNodes.Add(argumentNode);
                    }
                }
            }

            if (!numericTextLiteralNodes.Any())
                return null;

            var formulaHighlights = FormulaHighlighter.GetNodeHighlights(numericTextLiteralNodes);

            return new NumericTextCalculationFinding
            {
                InspectionId = Id,
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(),
                ImprovementText = GetImprovementText(),
                Level = GetFindingLevel(),
                CellRanges = formula.Locations.ToList(),
                Formula = formula.FormulaA1,
                FormulaHighlights = formulaHighlights
            };
        }

        /// <summary>
        /// True for a Constant whose first child is a Text node and whose printed form, with all
        /// surrounding double quotes trimmed, passes IsNumeric. For example, the text literal "12"
        /// is trimmed to 12 before IsNumeric is asked, while a bare number 12 already fails the
        /// Text test.
        /// </summary>
        private static bool IsNumericTextLiteral(ParseTreeNode node)
        {
            return ExcelFormulaParser.Is(node, "Constant") &&
                   ExcelFormulaParser.Is(node.ChildNodes[0], "Text") &&
                   ExcelFormulaParser.Print(node).Trim('"').IsNumeric();
        }

        /// <summary>
        /// References are checked on the input according to ResultChecker and WorksheetResultChecker,
        /// so each reference will also occur in the formula
        /// (Except for IFERROR and IFNA, because they may catch an error of a NumericTextReference before
        /// the numeric text inspection).
        /// This TextNumericCalculationFinding even discovers errors in the inputs.
        /// This will be taken into account when the severity will be calculated for this inspection.
        /// </summary>
        private NumericTextCalculationFinding GetNumericTextReferences(WorksheetFormula formula)
        {
            // One transformed reference is collected per numeric-text cell found, together with
            // the names of the parts that led to them; these names later decide level and texts.
            var numericTextReferences = new List<ExtendedReference>();
            var functionNames = new HashSet<string>();
            foreach (var formulaPart in formula.FormulaParts.Where(x => !ExcludedFunctions.Contains(x.FunctionName)))
            {
                var relevantReferences = CollectRelevantReferences(formula, formulaPart);

                foreach (var reference in relevantReferences)
                {
                    // The analysis is asked only for cells classified as numeric text inside this
                    // reference's target range; an empty result adds nothing.
                    var numericTextCells = _analysis.GetCellsWith(CellClassification.NumericText, reference.ReferencedRange).ToList();

                    foreach (var numericTextCell in numericTextCells)
                    {
                        numericTextReferences.Add(reference.Transform(numericTextCell));
                        // The HashSet keeps each function name once, even when many cells match
                        // under it.
                        functionNames.Add(formulaPart.FunctionName);
                    }
                }
            }

            if (numericTextReferences.Count > 0)
            {
                // All formula-side and target-side ranges are merged into two collections.
                // ExcludeErrorCells may shrink both in place before they are used below.
                var formulaCells = new CellRangeCollection { numericTextReferences.Select(x => x.FormulaRange) };
                var referencedCells = new CellRangeCollection { numericTextReferences.Select(x => x.ReferencedRange) };

                // Returns null when every formula cell is an error cell, so no finding is
                // produced.
                if (ExcludeErrorCells(formulaCells, referencedCells, formula))
                    return null;

                // Formula text and highlights come from the first remaining formula cell. Only
                // references whose FormulaRange overlaps that cell are highlighted, each
                // ReferenceIndex once thanks to Distinct.
                var (formulaString, formulaAnalyzer) = formula.GetLocationFormula(formulaCells.FirstCell, _workbook);
                var formulaHighlights = FormulaHighlighter.GetReferenceHighlights(
                    formulaAnalyzer,
                    numericTextReferences.Where(x => x.FormulaRange.Overlaps(formulaCells.FirstCell)).Select(x => x.ReferenceIndex).Distinct());

                // Only names present in both sets count. For example, {SUM, ROUND} gives [SUM] and
                // Observation, while {ROUND} gives an empty list and the other level.
                var riskProneFunctions = functionNames.Intersect(RiskProneFunctions).ToList();
                return new NumericTextCalculationFinding()
                {
                    InspectionId = Id,
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(referencedCells, riskProneFunctions, formula.Worksheet),
                    ImprovementText = GetImprovementText(isNumericTextReference: true),
                    Level = GetFindingLevel(hasRiskProneFunction: riskProneFunctions.Any()),
                    CellRanges = formulaCells.ToList(),
                    Formula = formulaString,
                    FormulaHighlights = formulaHighlights
                };
            }

            return null;
        }

        /// <summary>
        /// Returns every ExtendedReference whose ReferenceIndex is one of the considered indices.
        /// By default these are all of the part's reference indices; for restricted conditional
        /// functions they are only those from GetRestrictedArguments. Repeated indices would repeat
        /// references.
        /// </summary>
        private IEnumerable<ExtendedReference> CollectRelevantReferences(WorksheetFormula formula, FormulaPart formulaPart)
        {
            var argumentsToConsider = formulaPart.ReferenceIndices;
            if (RestrictedIfsFunctions.Contains(formulaPart.FunctionName) || RestrictedIfFunctions.Contains(formulaPart.FunctionName))
                argumentsToConsider = GetRestrictedArguments(formulaPart).ToList();

            return argumentsToConsider.SelectMany(index => formula.ExtendedReferences.Where(x => x.ReferenceIndex == index));
        }

        /// <summary>
        /// Yields the aggregated argument position and, if the criteria argument is not a reference
        /// node, the criteria-range position. SUMIF(A1:A9,"5",B1:B9) has aggregation 2, criteria 1
        /// and range 0, so it yields 2, then 0. A two-argument SUMIF(A1:A9,"5") yields only 0,
        /// because aggregation and range coincide. SUMIFS(C:C,A:A,"5") yields 0, then 1.
        /// </summary>
        private IEnumerable<int> GetRestrictedArguments(FormulaPart formulaPart)
        {
            var isIfsFunction = RestrictedIfsFunctions.Contains(formulaPart.FunctionName);

            var aggregationIndex = isIfsFunction || formulaPart.FunctionArguments.Count == 2 ? 0 : 2;
            var criteriaIndex = isIfsFunction ? 2 : 1;
            var criteriaRangeIndex = isIfsFunction ? 1 : 0;

            // COUNTIFS has no aggregated range, so nothing is yielded for it and both criteria
            // positions shift down by one; COUNTIFS(A1:A9,"x") yields 0.
            if (formulaPart.FunctionName == "COUNTIFS")
            {
                aggregationIndex = -1;
                criteriaIndex--;
                criteriaRangeIndex--;
            }
            else yield return aggregationIndex;

            // Only the first criteria pair is examined, and the index comparison stops the same
            // position from being yielded twice.
            if (!formulaPart.FunctionArguments[criteriaIndex].IsReferenceNode() && aggregationIndex != criteriaRangeIndex)
                yield return criteriaRangeIndex;
        }

        /// <summary>
        /// Returns whether the formula will be a false positive and ought to be excluded.
        /// </summary>
        private bool ExcludeErrorCells(CellRangeCollection formulaCells, CellRangeCollection referencedCells, WorksheetFormula formula)
        {
            // Formula cells classified as errors are removed from formulaCells, mutating the
            // caller's collection. The numeric-text targets referenced by those cells are then
            // removed from referencedCells, so they vanish from the location text as well.
            if (formulaCells.Any(cellRange => _analysis.HasCellsWith(CellClassification.Error, cellRange)))
            {
                var errorCells = formulaCells
                    .SelectMany(cellRange => _analysis.GetCellsWith(CellClassification.Error, cellRange))
                    .ToList();
                formulaCells.Remove(errorCells);

                // If all formula cells caught errors, then we always want to exclude that
                if (formulaCells.CellCount == 0)
                    return true;

                // Remove references in the formula that catch any error, as we don't want to report these cells
                var referencesToErrorCells = errorCells
                    .SelectMany(x => x.GetAllCells())
                    .SelectMany(x => formula.References[x].GetCellRanges());

                // referencedCells can end up empty while formulaCells still holds cells; false is
                // still returned, and the finding is built.
                referencedCells.Remove(referencesToErrorCells);
            }

            return false;
        }

        /// <summary>
        /// Literal findings call this with the default and so get the non-Observation level.
        /// Reference findings get Observation only when a risk-prone function was involved.
        /// </summary>
        private FindingLevel GetFindingLevel(bool hasRiskProneFunction = false)
        {
            if (!hasRiskProneFunction)
                return FindingLevel.Weakness;
            return FindingLevel.Observation;
        }

        private string GetDescriptionText()
        {
            return NumericTextCalculationTexts.DescriptionText;
        }

        /// <summary>
        /// Called without arguments for literal findings, which returns the fixed LocationText1.
        /// Otherwise one of nine templates is picked from three facts: whether exactly one cell was
        /// found, whether at most five ranges (ranges, not cells) were found, and whether zero, one
        /// or several risk-prone functions were involved.
        /// </summary>
        private string GetLocationText(CellRangeCollection referencedCells = null, List<string> riskProneFunctions = null, string worksheet = null)
        {
            if (referencedCells == null || riskProneFunctions == null || worksheet == null)
            {
                return NumericTextCalculationTexts.LocationText1;
            }

            var singleFound = referencedCells.CellCount == 1;
            var fewFound = referencedCells.Count <= 5;

            string locationText;

            //numeric text
            if (singleFound && riskProneFunctions.Count == 0)
            {
                locationText = NumericTextCalculationTexts.LocationText2;
            }
            else if (!singleFound && riskProneFunctions.Count == 0 && fewFound)
            {
                locationText = NumericTextCalculationTexts.LocationText3;
            }
            else if (!singleFound && riskProneFunctions.Count == 0 && !fewFound)
            {
                locationText = NumericTextCalculationTexts.LocationText4;
            }
            //numeric text with functions
            else if (singleFound && riskProneFunctions.Count == 1)
            {
                locationText = NumericTextCalculationTexts.LocationText5;
            }
            else if (!singleFound && riskProneFunctions.Count == 1 && fewFound)
            {
                locationText = NumericTextCalculationTexts.LocationText6;
            }
            else if (!singleFound && riskProneFunctions.Count == 1 && !fewFound)
            {
                locationText = NumericTextCalculationTexts.LocationText7;
            }
            //numeric functions
            else if (singleFound && riskProneFunctions.Count > 1)
            {
                locationText = NumericTextCalculationTexts.LocationText8;
            }
            else if (!singleFound && riskProneFunctions.Count > 1 && fewFound)
            {
                locationText = NumericTextCalculationTexts.LocationText9;
            }
            else
            {
                // Reached only with several risk-prone functions and more than one cell spread
                // over more than five ranges, e.g. 12 cells in 8 ranges under SUM and MAX.
                locationText = NumericTextCalculationTexts.LocationText10;
            }

            // Links name the sheet only for ranges on a worksheet other than the formula's, while
            // the table column always omits it. All three placeholders are replaced whether or not
            // the chosen template contains them.
            return locationText
                .Replace("{{CellRangesWithNumberStoredAsText}}", referencedCells.ToPrettyCommas(cellRange => RalbevelLink.GoToCell(_workbook, cellRange, includeWorksheet: cellRange.Worksheet != worksheet).ToString()))
                .Replace("{{CellRangesWithNumberStoredAsTextTable}}", FindingTextHelper.CreateTable(referencedCells, new[] { "Cells with numeric text" }, cellRange => new [] { RalbevelLink.GoToCell(_workbook, cellRange, false).ToString() }))
                .Replace("{{Functions}}", riskProneFunctions.ToPrettyCommas());
        }

        /// <summary>
        /// Reference findings get ImprovementText2; literal findings use the default and get
        /// ImprovementText1.
        /// </summary>
        private string GetImprovementText(bool isNumericTextReference = false)
        {
            return isNumericTextReference
                ? NumericTextCalculationTexts.ImprovementText2
                : NumericTextCalculationTexts.ImprovementText1;
        }
    }
}
