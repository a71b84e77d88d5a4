/*
 * Scans an Aspose.Cells workbook for formulas and external data connections held outside cell
 * values: in charts, conditional-format rules, data-validation rules, defined names, pictures,
 * pivot tables and tables. Run creates a fresh result, then calls each Inspect method in a fixed
 * order, checking the cancellation token between steps. Every inspector walks the worksheets,
 * passes candidate strings to RegisterFormula and connection names to RegisterExternalConnection,
 * and both write into the shared _result field. When inspecting an object fails, the exception
 * gets that object's location under "ErrorMessage" in its Data and is rethrown, so the whole run
 * stops. A formula that SpreadsheetFormula cannot be built from is only logged and skipped.
 */
using Aspose.Cells;
using Aspose.Cells.ExternalConnections;
using Microsoft.Extensions.Logging;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis.Implementation;

public class ObjectAnalysis
{
    private readonly Workbook _workbook;
    /// <summary>
    /// Replaced by each Run call, and every Register and Inspect method writes into it, so those
    /// methods only work once Run has assigned it.
    /// </summary>
    private ObjectAnalysisResult _result = null!;
    private readonly ILogger _logger;

    public ObjectAnalysis(Workbook workbook, ILogger logger)
    {
        _workbook = workbook;
        _logger = logger;
    }

    public ObjectAnalysisResult Run(CancellationToken cancellationToken)
    {
        // The connection collection starts from the workbook's data connections, and later
        // RegisterExternalConnection calls add usages to it by connection name.
        _result = new ObjectAnalysisResult
        {
            ExternalConnections = new Model.ExternalConnectionCollection(_workbook.DataConnections),
            Formulas = [],
        };

        // Cancellation is only observed between steps; once a step such as the chart scan starts,
        // it runs to its end.
        cancellationToken.ThrowIfCancellationRequested();
        InspectCharts();

        cancellationToken.ThrowIfCancellationRequested();
        InspectConditionalFormatRules();

        cancellationToken.ThrowIfCancellationRequested();
        InspectDataValidationRules();

        cancellationToken.ThrowIfCancellationRequested();
        InspectDefinedNames();

        cancellationToken.ThrowIfCancellationRequested();
        // External links are only counted; nothing about their targets is registered.
        _result.ExternalLinkCount = _workbook.Worksheets.ExternalLinks.Count;

        cancellationToken.ThrowIfCancellationRequested();
        InspectPictures();

        cancellationToken.ThrowIfCancellationRequested();
        InspectPivotTables();

        cancellationToken.ThrowIfCancellationRequested();
        InspectTables();
        
        return _result;
    }

    /// <summary>
    /// Only strings beginning with '=' are kept, so null, empty and literal values are dropped
    /// without notice; "=Sheet1!$B$2" is registered and "Total" is not. If the SpreadsheetFormula
    /// constructor throws, a warning is logged and the formula is skipped, so one bad formula does
    /// not abort the run.
    /// </summary>
    private void RegisterFormula(string formula, string worksheet, ExcelObjectType locationType, string locationName, string? locationDetails = null)
    {
        if (formula != null && formula.StartsWith('='))
        {
            try
            {
                var spreadsheetFormula = new SpreadsheetFormula(formula, worksheet, locationType, locationName, locationDetails);
                _result.Formulas.Add(spreadsheetFormula);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, $"Unable to analyze formula in {locationType.ToCustomString()} {locationName}");
            }
        }
    }

    private void RegisterExternalConnection(string name, ExcelObjectType objectType, string objectName)
    {
        _result.ExternalConnections.AddUsage(name, (objectType, objectName));
    }

    private void InspectCharts()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            foreach (var chart in worksheet.Charts)
            {
                // Location label used only in the error annotation below, such as "Sheet1!Chart
                // 1".
                var name = $"{chart.Worksheet.Name}!{chart.Name}";

                try
                {
                    // A title or axis-label source without a leading '=' is ignored by
                    // RegisterFormula, but the chart is still counted.
                    RegisterFormula(chart.Title!.LinkedSource, worksheet.Name, ExcelObjectType.Chart, chart.Name, "Chart title");

                    RegisterFormula(chart.NSeries.CategoryData, worksheet.Name, ExcelObjectType.Chart, chart.Name, "Axis labels");

                    foreach (var series in chart.NSeries)
                    {
                        RegisterFormula(series.Name, worksheet.Name, ExcelObjectType.Chart, chart.Name, $"Series name '{series.DisplayName}'");

                        RegisterFormula(series.Values, worksheet.Name, ExcelObjectType.Chart, chart.Name, $"Series value '{series.DisplayName}'");
                    }

                    // Counted only after all of the chart's sources were registered without an
                    // exception.
                    _result.ChartCount++;
                }
                catch (Exception ex)
                {
                    // A bare throw keeps the original stack trace, and the added Data entry tells
                    // the caller which chart failed.
                    ex.Data["ErrorMessage"] = $"Error at chart {name}";
                    throw;
                }
            }
        }
    }

    private void InspectConditionalFormatRules()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            foreach (var conditionalFormatting in worksheet.ConditionalFormattings)
            {
                // All rules of one formatting block share its areas, so each rule's formulas are
                // reported under the same joined range string.
                foreach (var rule in Enumerable.Range(0, conditionalFormatting.Count).Select(i => conditionalFormatting[i]))
                {
                    var cellRanges = Enumerable.Range(0, conditionalFormatting.RangeCount)
                        .Select(i => conditionalFormatting.GetCellArea(i))
                        .Select(cellArea => cellArea.ToCellRange(worksheet.Name))
                        .ToList();

                    var rangeString = string.Join(", ", cellRanges.Select((cellRange, i) => cellRange.ToString(i == 0)));

                    try
                    {
                        // GetConditionalFormatFormulas is lazy, so an exception raised while
                        // reading a rule's values happens inside this try and gets the range
                        // annotation.
                        foreach (var formula in GetConditionalFormatFormulas(rule))
                        {
                            RegisterFormula(formula, worksheet.Name, ExcelObjectType.ConditionalFormatRule, rangeString);
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Data["ErrorMessage"] = $"Error at conditional format rule {rangeString}";
                        throw;
                    }
                }

                // Counts formatting blocks, not rules: a block holding three rules adds one.
                _result.ConditionalFormatCount++;
            }
        }
    }

    /// <summary>
    /// Yields the raw strings each rule type can hold, nulls included, and RegisterFormula later
    /// drops those that are null or lack a leading '='. Rule types not listed yield nothing. For
    /// colour scales, data bars and icon sets, the threshold values are turned into strings so that
    /// a formula threshold can be picked up.
    /// </summary>
    private static IEnumerable<string> GetConditionalFormatFormulas(FormatCondition rule)
    {
        switch (rule.Type)
        {
            case FormatConditionType.CellValue:
                yield return rule.Formula1;
                yield return rule.Formula2;
                break;
            case FormatConditionType.Expression:
                yield return rule.Formula1;
                break;
            case FormatConditionType.ColorScale:
                // A colour scale with no middle point has a null MidCfvo, and that yields null
                // here.
                yield return rule.ColorScale!.MinCfvo?.Value?.ToString();
                yield return rule.ColorScale.MidCfvo?.Value?.ToString();
                yield return rule.ColorScale.MaxCfvo?.Value?.ToString();
                break;
            case FormatConditionType.DataBar:
                yield return rule.DataBar!.MinCfvo?.Value?.ToString();
                yield return rule.DataBar.MaxCfvo?.Value?.ToString();
                break;
            case FormatConditionType.IconSet:
                foreach (var cfvo in rule.IconSet!.Cfvos)
                {
                    yield return cfvo.Value?.ToString();
                }
                break;
            case FormatConditionType.ContainsText:
            case FormatConditionType.NotContainsText:
            case FormatConditionType.BeginsWith:
            case FormatConditionType.EndsWith:
                // Text rules yield their match text, which is registered only if it begins with
                // '='.
                yield return rule.Text;
                break;
        }
    }

    private void InspectDataValidationRules()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            foreach (var validation in worksheet.Validations)
            {
                var cellRanges = validation.Areas
                    .Select(cellArea => cellArea.ToCellRange(worksheet.Name))
                    .ToList();

                var rangeString = string.Join(", ", cellRanges.Select((cellRange, i) => cellRange.ToString(i == 0)));

                try
                {
                    // Both outputs stay null unless the matching formula is a real expression, and
                    // RegisterFormula ignores nulls.
                    GetDataValidationFormula(validation, out var formula1, out var formula2);

                    RegisterFormula(formula1, worksheet.Name, ExcelObjectType.DataValidationRule, rangeString);
                    RegisterFormula(formula2, worksheet.Name, ExcelObjectType.DataValidationRule, rangeString);

                    _result.DataValidationCount++;
                }
                catch (Exception ex)
                {
                    ex.Data["ErrorMessage"] = $"Error at data validation rule {rangeString}";
                    throw;
                }
            }
        }
    }

    /// <summary>
    /// Leaves a formula null when it is missing, lacks a leading '=', or is just '=' followed by
    /// the rule's constant value. For example, a Formula1 of "=10" with Value1 10 builds "=10" on
    /// both sides, so it is skipped. Otherwise the formula is read again through GetFormula1 or
    /// GetFormula2 for the top-left cell of the first area, which needs Areas to hold at least one
    /// area.
    /// </summary>
    private static void GetDataValidationFormula(Validation validation, out string formula1, out string formula2)
    {
        formula1 = null!;
        formula2 = null!;

        if (validation.Formula1 != null && validation.Formula1.StartsWith('=') && validation.Formula1 != ("=" + validation.Value1))
        {
            formula1 = validation.GetFormula1(false, false, validation.Areas[0].StartRow, validation.Areas[0].StartColumn);
        }

        if (validation.Formula2 != null && validation.Formula2.StartsWith('=') && validation.Formula2 != ("=" + validation.Value2))
        {
            formula2 = validation.GetFormula2(false, false, validation.Areas[0].StartRow, validation.Areas[0].StartColumn);
        }
    }

    private void InspectDefinedNames()
    {
        // Names without a RefersTo and built-in names are skipped.
        foreach (var name in _workbook.Worksheets.Names.Where(x => x.RefersTo != null && !x.IsBuiltInDefinedName()))
        {
            var scope = name.GetScope(_workbook);
            // A scoped name is labelled like "Sheet1!MyName". A name with no scope keeps its plain
            // text, and null is then passed as its worksheet.
            var nameString = scope != null ? $"{scope}!{name.Text}" : name.Text;

            try
            {
                RegisterFormula(name.RefersTo, scope!, ExcelObjectType.DefinedName, nameString);

                // SheetIndex 0 marks a name tied to no sheet; otherwise the index is one-based, so
                // an index of 2 reads Worksheets[1]. Only a visible sheet-level name whose text
                // equals the name of a query table on that sheet is linked to that table's
                // connection.
                if (name.SheetIndex != 0 && name.IsVisible)
                {
                    var queryTable = _workbook.Worksheets[name.SheetIndex - 1].QueryTables.FirstOrDefault(x => x.Name == name.Text);
                    if (queryTable != null)
                    {
                        RegisterExternalConnection(queryTable.ExternalConnection.Name, ExcelObjectType.DefinedName, name.Text);
                    }
                }

                _result.DefinedNameCount++;
            }
            catch (Exception ex)
            {
                ex.Data["ErrorMessage"] = $"Error at defined name {nameString}";
                throw;
            }
        }
    }

    private void InspectPictures()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            foreach (var picture in worksheet.Pictures)
            {
                var name = $"{worksheet.Name}!{picture.Name}";
                
                try
                {
                    // Only a picture whose Formula starts with '=' adds a formula; every picture
                    // inspected without error is counted.
                    RegisterFormula(picture.Formula, worksheet.Name, ExcelObjectType.Picture, picture.Name);

                    _result.PictureCount++;
                }
                catch (Exception ex)
                {
                    ex.Data["ErrorMessage"] = $"Error at picture {name}";
                    throw;
                }
            }
        }
    }

    private void InspectPivotTables()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            foreach (var pivotTable in worksheet.PivotTables)
            {
                var name = $"{worksheet.Name}!{pivotTable.Name}";
                
                try
                {
                    // Each source string gets a leading '=' so that RegisterFormula accepts it; a
                    // source "Sheet1!A1:D20" is registered as "=Sheet1!A1:D20".
                    if (pivotTable.DataSource != null)
                    {
                        foreach (var s in pivotTable.GetSource(true))
                        {
                            RegisterFormula("=" + s, worksheet.Name, ExcelObjectType.PivotTable, pivotTable.Name);
                        }
                    }

                    // Only the first source data connection is recorded as a usage.
                    if (pivotTable.GetSourceDataConnections()?.FirstOrDefault() is { } connection)
                    {
                        RegisterExternalConnection(pivotTable.GetSourceDataConnections()!.First().Name, ExcelObjectType.PivotTable, pivotTable.Name);
                    }

                    _result.PivotTableCount++;
                }
                catch (Exception ex)
                {
                    ex.Data["ErrorMessage"] = $"Error at pivot table {name}";
                    throw;
                }
            }
        }
    }

    private void InspectTables()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            foreach (var table in worksheet.ListObjects)
            {
                var name = $"{worksheet.Name}!{table.DisplayName}";

                try
                {
                    // One table can register two usages: one for its query table's connection and
                    // one for its XML map.
                    if (table.QueryTable != null)
                    {
                        RegisterExternalConnection(table.QueryTable.ExternalConnection.Name, ExcelObjectType.Table, table.DisplayName);
                    }
                    if (table.XmlMap != null)
                    {
                        // The XML map is matched to a web query connection with an identical URL;
                        // with no match, the map's own name is recorded instead.
                        var externalConnection = _workbook.DataConnections.OfType<WebQueryConnection>().FirstOrDefault(x => x.Url == table.XmlMap.DataBinding.Url);
                        RegisterExternalConnection(externalConnection?.Name ?? table.XmlMap.Name, ExcelObjectType.Table, table.DisplayName);
                    }

                    _result.TableCount++;
                }
                catch (Exception ex)
                {
                    ex.Data["ErrorMessage"] = $"Error at table {name}";
                    throw;
                }
            }
        }
    }
}
