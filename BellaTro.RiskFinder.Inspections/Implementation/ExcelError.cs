/*
 * Reports Excel error values found in worksheet cells, and #REF! errors found in formulas of
 * charts, conditional formats, data validations, defined names and pictures, as findings. Run
 * draws cell findings first and object findings second, then stamps each one with its level, texts
 * and prompt suggestion. Cell errors are split by whether the cell has an analysed formula: cells
 * without one are grouped by error type and worksheet, cells with one by error type, worksheet and
 * formula signature. Each group's cells are merged into non-overlapping ranges. The text and
 * prompt helpers all dispatch on the concrete finding type, so a new finding type needs a case in
 * each of them.
 */
#nullable enable

namespace BellaTro.RiskFinder.Inspections.Implementation;

using Helpers;
using Irony.Parsing;
using XLParser;
using Model = RiskFinder.Analysis.Model;
using RiskFinder.Inspections.Texts;
using RiskFinder.Inspections.Model;
using RiskFinder.Analysis;
using RiskFinder.Analysis.Utility;
using RiskFinder.Model.Findings;

public class ExcelError : CellInspection
{
    public override int Id => 88;

    public override string Name => "Excel Error";

    public override InspectionCategory Category => InspectionCategory.ExcelErrors;

    public ExcelError(Aspose.Cells.Workbook workbook, Model.ExcelAnalysis analysis)
        : base(workbook, analysis)
    {
    }

    /// <summary>
    /// Lazy: nothing is inspected until the caller enumerates, and each finding is completed just
    /// before it is yielded. The "as" casts give null for a finding that is not an
    /// IExcelErrorFinding; GetFindingLevel then falls to Observation and GetLocationText to an
    /// empty string.
    /// </summary>
    public override IEnumerable<Finding> Run()
    {
        foreach (Finding finding in InspectCells().Concat(InspectObjects()))
        {
            finding.InspectionId = Id;
            finding.Level = GetFindingLevel(finding as IExcelErrorFinding);
            finding.DescriptionText = GetDescriptionText();
            finding.LocationText = GetLocationText(finding as IExcelErrorFinding);
            finding.ImprovementText = GetImprovementText(finding as IExcelErrorFinding);
            finding.PromptSuggestion = GetPromptSuggestion(finding as IExcelErrorFinding);
            yield return finding;
        }
    }

    private IEnumerable<Finding> InspectCells()
    {
        List<ExcelErrorResult> results = new List<ExcelErrorResult>();

        // Every error range recorded by the analysis is expanded into single cells, so grouping
        // and range merging below work cell by cell.
        foreach (CellRange cellRange in _analysis.Cells.CellError.SelectMany(x => x.GetAllCells()))
        {
            // The formula might not exist if for example formulas are disabled when reading the file.
            Model.WorksheetFormula? formula = _analysis.GetFormula(cellRange);
            // A cell whose formula yields any reference from GetErrorReferences is skipped here.
            // Only error cells with no such references, or with no analysed formula, reach the
            // results.
            if (formula != null)
            {
                var errorReferences = ReferenceToExcelError.GetErrorReferences(_workbook, _analysis, cellRange);
                if (errorReferences.Any())
                {
                    continue;
                }
            }

            results.Add(new ExcelErrorResult()
            {
                Location = cellRange,
                ErrorType = GetErrorType(_workbook.GetCell(cellRange)),
                Formula = formula
            });
        }

        // A null Formula is the split key: those results become plain cell findings, the rest
        // formula findings. GetFormulaErrors can therefore use Formula! safely.
        IEnumerable<Finding> cells = GetCellErrors(results.Where(x => x.Formula == null));
        IEnumerable<Finding> formulas = GetFormulaErrors(results.Where(x => x.Formula != null));
        return cells.Concat(formulas);
    }

    private IEnumerable<Finding> GetCellErrors(IEnumerable<ExcelErrorResult> results)
    {
        // One finding per error type and worksheet, e.g. three #N/A cells on one sheet and one
        // #N/A on another give two findings.
        foreach (var group in results.GroupBy(x => (x.ErrorType, x.Location.Worksheet)))
        {
            string errorType = group.Key.Item1;

            // Concatenating individual cells to all possible ranges
            List<CellRange> cellRanges = CellRangeHelper.GetNonOverlappingRanges(group.Select(x => x.Location)).ToList();

            // ErrorCount sums the merged ranges, so it equals the number of distinct error cells
            // in the group, e.g. ranges A1:A3 and C5 give 4.
            yield return new ExcelErrorCellFinding()
            {
                CellRanges = cellRanges,
                ErrorType = errorType,
                ErrorCount = cellRanges.Sum(x => x.CellCount)
            };
        }
    }

    private IEnumerable<Finding> GetFormulaErrors(IEnumerable<ExcelErrorResult> results)
    {
        // Grouping by signature puts cells that hold the same formula, shifted by position, into
        // one finding, separately for each error type and worksheet.
        foreach (var group in results.GroupBy(x => (x.ErrorType, x.Formula!.Worksheet, x.Formula!.Signature)))
        {
            string errorType = group.Key.Item1;

            // Concatenating cells of the same formula signature to all possible ranges
            List<CellRange> errorRanges = CellRangeHelper.GetNonOverlappingRanges(group.Select(x => x.Location)).ToList();

            // All error cells have the same formula signature, so the formula of the first error cell is used
            string formula = _workbook.GetFormula(errorRanges.First().GetFirstCell());
            // Highlights mark the Error and RefError nodes of the parsed formula text, so the
            // displayed formula points at the literal error tokens.
            List<int> formulaHighlights = FormulaHighlighter.GetNodeWithConditionHighlights(new FormulaAnalyzer(formula),
                node => node.Is("Error") || node.Is("RefError"));

            // Only use ranges from error cells to improve simplicity by not adding all ranges of the same formula signature
            List<CellRange> formulaRanges = group.Select(x => x.Formula).Distinct()
                .SelectMany(x => x!.Locations)
                .Where(x => errorRanges.Any(errorRange => errorRange.Overlaps(x))).ToList();

            yield return new ExcelErrorFormulaFinding()
            {
                CellRanges = errorRanges,
                Formula = formula,
                FormulaHighlights = formulaHighlights,
                ErrorType = errorType,
                ErrorCount = errorRanges.Sum(x => x.CellCount),
                FormulaRanges = formulaRanges
            };
        }
    }

    /// <summary>
    /// Returns the cell's displayed text as the error type. A cell that is not itself an error
    /// value but has a formula containing "#REF!" is reported as "#REF!". For example, a cell
    /// showing "#DIV/0!" yields "#DIV/0!", and a cell reading "#UNKNOWN!" yields "#VALUE!".
    /// </summary>
    public static string GetErrorType(Aspose.Cells.Cell errorCell)
    {
        string errorType = errorCell.StringValue;

        if (!errorCell.IsErrorValue && errorCell.IsFormula && errorCell.Formula.Contains("#REF!"))
        {
            errorType = "#REF!";
        }
        // The value of #UNKNOWN! depends on the language of the Excel version this file was created with, which is not
        // necessarily the version the user is interested in seeing #VALUE!. Therefore, we override the value here.
        else if (errorType == "#UNKNOWN!")
        {
            errorType = "#VALUE!";
        }

        return errorType;
    }

    private IEnumerable<Finding> InspectObjects()
    {
        // Only formulas whose A1 text contains "#REF!" are considered, so every object finding
        // carries the error type "#REF!". Grouping by location type routes each group to its own
        // handler; object types without a case produce no findings.
        foreach (IGrouping<Model.ExcelObjectType, Model.SpreadsheetFormula> formulaGroup in _analysis.Formulas.OfType<Model.SpreadsheetFormula>().Where(x => x.FormulaA1.Contains("#REF!")).GroupBy(x => x.LocationType))
        {
            Model.ExcelObjectType objectType = formulaGroup.Key;
            IEnumerable<Finding> findings = objectType switch
            {
                Model.ExcelObjectType.Chart => GetChartErrors(formulaGroup, "#REF!"),
                Model.ExcelObjectType.ConditionalFormatRule => GetConditionalFormatErrors(formulaGroup, "#REF!"),
                Model.ExcelObjectType.DataValidationRule => GetDataValidationErrors(formulaGroup, "#REF!"),
                Model.ExcelObjectType.DefinedName => GetDefinedNameErrors(formulaGroup, "#REF!"),
                Model.ExcelObjectType.Picture => GetPictureErrors(formulaGroup, "#REF!"),
                _ => Enumerable.Empty<Finding>()
            };

            foreach (Finding finding in findings)
                yield return finding;
        }
    }

    /// <summary>
    /// One finding per chart name and formula text, so a chart with two different broken formulas
    /// still yields two findings.
    /// </summary>
    private IEnumerable<Finding> GetChartErrors(IEnumerable<Model.SpreadsheetFormula> formulas, string errorType)
    {
        // Grabbing unique formulas to avoid multiple findings for equal formulas
        foreach (Model.SpreadsheetFormula formula in formulas
            .GroupBy(x => (x.LocationName, x.FormulaA1)).Select(x => x.First()))
        {
            // The chart is looked up by worksheet and name, and its on-sheet cell range becomes
            // the finding's location.
            yield return new ExcelErrorChartFinding()
            {
                CellRanges = new List<CellRange>() { _workbook.Worksheets[formula.Worksheet].Charts[formula.LocationName].ChartObject.GetCellRange() },
                Chart = formula.LocationName,
                ErrorType = errorType
            };
        }
    }

    /// <summary>
    /// All broken conditional format formulas of one worksheet are merged into one finding, whose
    /// ranges are the applied ranges of every rule in the group.
    /// </summary>
    private IEnumerable<Finding> GetConditionalFormatErrors(IEnumerable<Model.SpreadsheetFormula> formulas, string errorType)
    {
        // Group all findings per worksheet to reduce finding spam
        foreach (IGrouping<string, Model.SpreadsheetFormula> worksheetFormulas in formulas.GroupBy(x => x.Worksheet))
        {
            yield return new ExcelErrorConditionalFormatFinding()
            {
                Worksheet = worksheetFormulas.Key,
                CellRanges = worksheetFormulas.SelectMany(GetMultipleCellRanges).ToList(),
                ErrorType = errorType
            };
        }
    }

    /// <summary>
    /// Unlike conditional formats, each data validation formula gives its own finding.
    /// </summary>
    private IEnumerable<Finding> GetDataValidationErrors(IEnumerable<Model.SpreadsheetFormula> formulas, string errorType)
    {
        foreach (Model.SpreadsheetFormula formula in formulas)
        {
            yield return new ExcelErrorDataValidationFinding()
            {
                Worksheet = formula.Worksheet,
                CellRanges = GetMultipleCellRanges(formula).ToList(),
                ErrorType = errorType
            };
        }
    }

    /// <summary>
    /// Parses the location name as the part after the first '!', split on ", ". For example
    /// "Sheet1!A1:B2, D4" gives A1:B2 and D4 on the formula's worksheet. Without a '!', IndexOf
    /// returns -1, so the whole name is split.
    /// </summary>
    public IEnumerable<CellRange> GetMultipleCellRanges(Model.SpreadsheetFormula formula)
    {
        return formula.LocationName.Substring(formula.LocationName.IndexOf('!') + 1)
            .Split(", ").Select(cellAddress => new CellRange(formula.Worksheet, cellAddress));
    }

    private IEnumerable<Finding> GetDefinedNameErrors(IEnumerable<Model.SpreadsheetFormula> formulas, string errorType)
    {
        // Defined names that the analysis does not report as used on that worksheet are not
        // reported.
        foreach (Model.SpreadsheetFormula formula in formulas.Where(x => _analysis.DefinedNames.IsUsed(x.LocationName, x.Worksheet)))
        {
            yield return new ExcelErrorDefinedNameFinding()
            {
                Worksheet = formula.Worksheet,
                Name = formula.LocationName,
                Formula = formula.FormulaA1,
                FormulaHighlights = FormulaHighlighter.GetNodeWithConditionHighlights(formula.ParsedFormula,
                    node => node.Is("Error") || node.Is("RefError")),
                ErrorType = errorType
            };
        }
    }

    private IEnumerable<Finding> GetPictureErrors(IEnumerable<Model.SpreadsheetFormula> formulas, string errorType)
    {
        foreach (Model.SpreadsheetFormula formula in formulas)
        {
            yield return new ExcelErrorPictureFinding()
            {
                CellRanges = new List<CellRange>() { _workbook.Worksheets[formula.Worksheet].Pictures.First(x => x.Name == formula.LocationName).GetCellRange() },
                Picture = formula.LocationName,
                ErrorType = errorType
            };
        }
    }

    /// <summary>
    /// Order matters: the first matching arm wins, and anything not listed, including a null
    /// finding, becomes Observation.
    /// </summary>
    private FindingLevel GetFindingLevel(IExcelErrorFinding finding)
    {
        return finding switch
        {
            // A cell that has an error value without a formula is probably hardcoded
            ExcelErrorCellFinding => FindingLevel.Weakness,
            // If the formula is just the error, it's hardcoded, otherwise it's a formula with a hardcoded error. Only in
            // #REF! cases a hardcoded error can be the effect of another error
            ExcelErrorFormulaFinding { Formula: var formula, ErrorType: var errorType } when formula.Equals("=" + errorType) && errorType != "#REF!"
                => FindingLevel.Weakness,
            // Conditional format findings are very general and mostly encompass all of a sheet or such, therefore
            // the level should not be higher than a warning
            ExcelErrorConditionalFormatFinding => FindingLevel.Weakness,
            _ => FindingLevel.Observation
        };
    }

    private string GetDescriptionText() => ExcelErrorTexts.DescriptionText;

    /// <summary>
    /// Fills a text template by finding type. Single-brace placeholders take plain values, while
    /// double-brace ones take generated links or tables.
    /// </summary>
    private string GetLocationText(IExcelErrorFinding finding)
    {
        string text = "";

        switch (finding)
        {
            case ExcelErrorCellFinding excelErrorCellFinding:
                // The range wording is substituted only into the multi-error text, because the
                // Replace call binds to the second operand of the conditional. The single-error
                // text then gets count and type below.
                text = excelErrorCellFinding.ErrorCount == 1 ? ExcelErrorTexts.LocationText1 : ExcelErrorTexts.LocationText2
                    .Replace("{ThisRangeTheseRanges}", excelErrorCellFinding.CellRanges.Count == 1 ? "this range" : "these ranges");

                text = text.Replace("{ErrorCount}", excelErrorCellFinding.ErrorCount.ToString())
                    .Replace("{ErrorType}", excelErrorCellFinding.ErrorType);
                break;
            case ExcelErrorFormulaFinding excelErrorFormulaFinding:
                // Four cases: a single error cell; every cell of the matched formula ranges in
                // error; up to five partially affected ranges listed inline; more than five listed
                // in a table. For example 6 errors over two ranges totalling 6 cells take the
                // second case, "these ranges".
                if (excelErrorFormulaFinding.ErrorCount == 1)
                {
                    text = ExcelErrorTexts.LocationText3;
                }
                else if (excelErrorFormulaFinding.ErrorCount == excelErrorFormulaFinding.FormulaRanges.Sum(x => x.CellCount))
                {
                    text = ExcelErrorTexts.LocationText4.Replace("{ThisThese}", excelErrorFormulaFinding.FormulaRanges.Count == 1 ? "this" : "these")
                        .Replace("{RangeRanges}", excelErrorFormulaFinding.FormulaRanges.Count == 1 ? "range" : "ranges");
                }
                else if (excelErrorFormulaFinding.FormulaRanges.Count <= 5)
                {
                    text = ExcelErrorTexts.LocationText5.Replace("{RangeRanges}", excelErrorFormulaFinding.FormulaRanges.Count == 1 ? "range" : "ranges")
                        .Replace("{{FormulaLocations}}", excelErrorFormulaFinding.FormulaRanges.ToPrettyCommas(location =>
                            RalbevelLink.GoToCell(_workbook, location, includeWorksheet: false).ToString()));
                }
                else
                {
                    text = ExcelErrorTexts.LocationText6.Replace("{{FormulaLocationsTable}}", FindingTextHelper.CreateTable(excelErrorFormulaFinding.FormulaRanges,
                        new string[] { "Formula range" }, cellRange => new string[] { RalbevelLink.GoToCell(_workbook, cellRange, includeWorksheet: false).ToString() }));
                }

                // Count and type are replaced after the branch, so every template chosen above may
                // use them.
                text = text.Replace("{ErrorCount}", excelErrorFormulaFinding.ErrorCount.ToString())
                    .Replace("{ErrorType}", excelErrorFormulaFinding.ErrorType);
                break;
            case ExcelErrorDefinedNameFinding excelErrorDefinedNameFinding:
                text = ExcelErrorTexts.LocationText7.Replace("{ErrorType}", excelErrorDefinedNameFinding.ErrorType);
                break;
            case ExcelErrorPictureFinding excelErrorPictureFinding:
                text = ExcelErrorTexts.LocationText8.Replace("{ErrorType}", excelErrorPictureFinding.ErrorType);
                break;
            case ExcelErrorChartFinding excelErrorChartFinding:
                text = ExcelErrorTexts.LocationText9.Replace("{ErrorType}", excelErrorChartFinding.ErrorType);
                break;
            case ExcelErrorConditionalFormatFinding excelErrorConditionalFormatFinding:
                // The link goes to the bounding range of all merged ranges, giving one clickable
                // location even when the finding spans several.
                text = excelErrorConditionalFormatFinding.CellRanges.Count == 1 ? ExcelErrorTexts.LocationText10 : ExcelErrorTexts.LocationText11;

                CellRange location = excelErrorConditionalFormatFinding.CellRanges.GetBoundingRanges();
                text = text.Replace("{ErrorType}", excelErrorConditionalFormatFinding.ErrorType)
                    .Replace("{{CellRange}}", RalbevelLink.GoToCell(_workbook, location, includeWorksheet: false).ToString());

                break;
            case ExcelErrorDataValidationFinding excelErrorDataValidationFinding:
                text = excelErrorDataValidationFinding.CellRanges.Count == 1 ? ExcelErrorTexts.LocationText12 : ExcelErrorTexts.LocationText13;

                // Only the first cell range is linked, opening the data validation dialog for it
                // rather than moving to a cell.
                text = text.Replace("{ErrorType}", excelErrorDataValidationFinding.ErrorType)
                    .Replace("{{CellRange}}", RalbevelLink.OpenDataValidation(_workbook, excelErrorDataValidationFinding.FirstCellRange, includeWorksheet: false).ToString());

                break;
        }

        return text;
    }

    /// <summary>
    /// The checks run in order, so a cell finding or a formula consisting only of a non-#REF! error
    /// gets its general text whatever the error type. An error type not listed leaves the text
    /// empty. The final Replace fills the type into whichever template was chosen.
    /// </summary>
    private string GetImprovementText(IExcelErrorFinding finding)
    {
        string text = "";
        if (finding is ExcelErrorCellFinding)
        {
            text = ExcelErrorTexts.ImprovementText1;
        }
        else if (finding is ExcelErrorFormulaFinding { Formula: var formula, ErrorType: var errorType } &&
                 formula.Equals("=" + errorType) && errorType != "#REF!")
        {
            text = ExcelErrorTexts.ImprovementText2;
        }
        else if (finding.ErrorType == "#NAME?")
        {
            text = ExcelErrorTexts.ImprovementText3;
        }
        else if (finding.ErrorType == "#DIV/0!")
        {
            text = ExcelErrorTexts.ImprovementText4;
        }
        else if (finding.ErrorType == "#REF!")
        {
            text = ExcelErrorTexts.ImprovementText5;
        }
        else if (finding.ErrorType == "#N/A")
        {
            text = ExcelErrorTexts.ImprovementText6;
        }
        else if (finding.ErrorType == "#NULL!")
        {
            text = ExcelErrorTexts.ImprovementText7;
        }
        else if (finding.ErrorType == "#NUM!")
        {
            // The #NUM! text also carries a link that opens Excel's formula options.
            text = ExcelErrorTexts.ImprovementText8
                .Replace("{{ExcelFormulaOptionsLink}}", RalbevelLink.OpenOptions(_workbook, "formulas").ToString());
        }
        else if (finding.ErrorType == "#VALUE!")
        {
            text = ExcelErrorTexts.ImprovementText9;
        }
        else if (finding.ErrorType == "#SPILL!")
        {
            text = ExcelErrorTexts.ImprovementText10;
        }
        else if (finding.ErrorType == "#CALC!")
        {
            text = ExcelErrorTexts.ImprovementText11;
        }

        return text.Replace("{ErrorType}", finding.ErrorType);
    }

    /// <summary>
    /// Builds a suggestion for one finding, with a single group named after its error type that
    /// holds the items of just that finding.
    /// </summary>
    private PromptSuggestion GetPromptSuggestion(IExcelErrorFinding finding)
    {
        string taskText = GetPromptTaskText(finding).Replace("{ErrorType}", finding.ErrorType);

        return new PromptSuggestion()
        {
            WorkflowText = PromptWorkflowText,
            ChangeReportText = PromptChangeReportText,
            ReportColumns = ExcelErrorTexts.PromptReportColumns,
            TaskText = taskText,
            Label = "Resolve Excel errors",
            Groups = new List<PromptGroup>() { GetPromptGroup(finding.ErrorType, new[] { finding }) },
            ItemsFormat = PromptItemsFormat.List,
            IsSingleSelection = true
        };
    }

    /// <summary>
    /// Mirrors the order of GetImprovementText, except that an unlisted error type gets a generic
    /// task text instead of an empty one.
    /// </summary>
    private string GetPromptTaskText(IExcelErrorFinding finding)
    {
        if (finding is ExcelErrorCellFinding)
        {
            return ExcelErrorTexts.PromptTaskText1;
        }

        if (finding is ExcelErrorFormulaFinding { Formula: var formula, ErrorType: var errorType } && formula.Equals("=" + errorType) && errorType != "#REF!")
        {
            return ExcelErrorTexts.PromptTaskText2;
        }

        return finding.ErrorType switch
        {
            "#NAME?" => ExcelErrorTexts.PromptTaskText3,
            "#DIV/0!" => ExcelErrorTexts.PromptTaskText4,
            "#REF!" => ExcelErrorTexts.PromptTaskText5,
            "#N/A" => ExcelErrorTexts.PromptTaskText6,
            "#NULL!" => ExcelErrorTexts.PromptTaskText7,
            "#NUM!" => ExcelErrorTexts.PromptTaskText8,
            "#VALUE!" => ExcelErrorTexts.PromptTaskText9,
            "#SPILL!" => ExcelErrorTexts.PromptTaskText10,
            "#CALC!" => ExcelErrorTexts.PromptTaskText11,
            _ => ExcelErrorTexts.PromptTaskText12
        };
    }

    /// <summary>
    /// The group title is the error type in bold; its items are the items of all given findings, in
    /// their order.
    /// </summary>
    private PromptGroup GetPromptGroup(string errorType, IEnumerable<IExcelErrorFinding> findings) =>
        new("**" + errorType + "**", findings.SelectMany(GetPromptItems).ToList());

    /// <summary>
    /// Cell and formula findings give one item per merged range, and conditional format and data
    /// validation findings one per applied range. The remaining object findings give a single item
    /// naming the object.
    /// </summary>
    private IEnumerable<PromptItem> GetPromptItems(IExcelErrorFinding finding)
    {
        return finding switch
        {
            ExcelErrorCellFinding e => e.CellRanges.Select(cellRange => GetCellRangePromptItem(finding.ErrorType, cellRange)),
            ExcelErrorFormulaFinding e => e.CellRanges.Select(cellRange => GetCellRangePromptItem(finding.ErrorType, cellRange)),
            ExcelErrorConditionalFormatFinding e => e.CellRanges.Select(cellRange => GetObjectPromptItem(finding, $"conditional formatting for **{cellRange}**")),
            ExcelErrorDataValidationFinding e => e.CellRanges.Select(cellRange => GetObjectPromptItem(finding, $"data validation for **{cellRange}**")),
            ExcelErrorDefinedNameFinding e => [GetObjectPromptItem(finding, "defined name **" + e.Name + "**")],
            ExcelErrorPictureFinding e => [GetObjectPromptItem(finding, "picture **" + e.Picture + "**")],
            ExcelErrorChartFinding e => [GetObjectPromptItem(finding, "chart **" + e.Chart + "**")],
            _ => [GetObjectPromptItem(finding, "unknown location")]
        };
    }

    /// <summary>
    /// The item text uses singular or plural by cell count. For example, a three-cell range A1:A3
    /// with #N/A gives "**#N/A** errors at **A1:A3**" and a CellCount of 3.
    /// </summary>
    private PromptItem GetCellRangePromptItem(string errorType, CellRange cellRange)
    {
        string errorText = cellRange.CellCount == 1 ? "error" : "errors";
        return new PromptItem($"**{errorType}** {errorText} at **{cellRange}**", $"**{cellRange}**", true)
        {
            CellCount = cellRange.CellCount
        };
    }

    private PromptItem GetObjectPromptItem(IExcelErrorFinding finding, string location) =>
        new("**" + finding.ErrorType + "** in " + location, location, true);
    
    /// <summary>
    /// Combines all findings of this inspection into one suggestion, with one group per distinct
    /// error type. The cast assumes each finding in the list implements IExcelErrorFinding.
    /// </summary>
    public override PromptSuggestion GetInspectionPromptSuggestion(List<Finding> findings)
    {
        return new PromptSuggestion()
        {
            WorkflowText = PromptWorkflowText,
            ChangeReportText = PromptChangeReportText,
            ReportColumns = ExcelErrorTexts.PromptReportColumns,
            TaskText = ExcelErrorTexts.PromptTaskText13,
            Label = "Resolve Excel errors",
            Groups = findings.Cast<IExcelErrorFinding>().GroupBy(finding => finding.ErrorType).Select(group => GetPromptGroup(group.Key, group)).ToList(),
            ItemsFormat = PromptItemsFormat.List,
            IsSingleSelection = true
        };
    }

    /// <summary>
    /// Per-cell intermediate result from InspectCells. Formula stays null when the analysis has no
    /// formula for the cell.
    /// </summary>
    private class ExcelErrorResult : ICellResult
    {
        public Model.WorksheetFormula? Formula { get; set; }
        public CellRange Location { get; set; }
        public string? ErrorType { get; set; }
    }
}
