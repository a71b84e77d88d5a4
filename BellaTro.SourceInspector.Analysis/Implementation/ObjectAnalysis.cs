/*
 * Walks an Aspose.Cells workbook category by category, collecting formula strings from charts,
 * conditional formats, validations, defined names, SQL connections, pictures and pivot tables, and
 * recording which objects draw on data connections. Run creates a fresh result and then calls the
 * Inspect methods in a fixed order, checking the cancellation token between categories. Each
 * Inspect method passes its strings to RegisterFormula and its connection usages to
 * RegisterExternalConnection, and both write into the shared _result field. A formula that fails
 * to build is logged and dropped. Any other exception inside an object's loop gets an ErrorMessage
 * entry naming that object and is rethrown.
 */
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using Aspose.Cells.ExternalConnections;
using Aspose.Cells.Pivot;
using Aspose.Cells.Tables;
using Microsoft.Extensions.Logging;
using BellaTro.SourceInspector.Analysis.Model;
using BellaTro.SourceInspector.Analysis.Utility;
using ExternalConnectionCollection = BellaTro.SourceInspector.Analysis.Model.ExternalConnectionCollection;

namespace BellaTro.SourceInspector.Analysis.Implementation;

/// <summary>
/// Keeps one workbook and a single mutable _result field across the private helpers, so each Run
/// call replaces the previous result, and overlapping Run calls on one instance would share that
/// field.
/// </summary>
public class ObjectAnalysis
{
    private readonly Workbook _workbook;
    /// <summary>
    /// Stays unset until Run assigns it, and every helper below dereferences it, so the helpers
    /// only work once Run has started.
    /// </summary>
    private ObjectAnalysisResult _result = default!;
    private readonly ILogger _logger;

    public ObjectAnalysis(Workbook workbook, ILogger logger)
    {
        _workbook = workbook;
        _logger = logger;
    }

    public ObjectAnalysisResult Run(CancellationToken cancellationToken)
    {
        // ExternalConnections is built from the workbook's DataConnections, so the later AddUsage
        // and AddRange calls attach usages to those connections by name.
        _result = new ObjectAnalysisResult
        {
            ExternalConnections = new ExternalConnectionCollection(_workbook.DataConnections),
            Formulas = new List<SpreadsheetFormula>()
        };

        // Cancellation is only checked between categories, so a category that has started runs to
        // completion before the token is checked again.
        cancellationToken.ThrowIfCancellationRequested();

        InspectCharts();

        cancellationToken.ThrowIfCancellationRequested();

        InspectConditionalFormatRules();

        cancellationToken.ThrowIfCancellationRequested();

        InspectDataValidationRules();
        cancellationToken.ThrowIfCancellationRequested();

        InspectDefinedNames();
        cancellationToken.ThrowIfCancellationRequested();

        InspectExternalConnections();

        // External links are only counted here; none of their content is passed to
        // RegisterFormula.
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
    /// A null formula is ignored, so callers can pass optional properties such as a missing title
    /// link or an empty Formula2 without checking them first. If building the SpreadsheetFormula
    /// throws, a warning naming the location type and name is logged and the formula is dropped, so
    /// one bad formula does not abort the whole run. A null worksheet marks a workbook-level item.
    /// </summary>
    private void RegisterFormula(string? formula, string? worksheet, ExcelObjectType locationType, string locationName,
        string? locationDetails = null)
    {
        if (formula is not null)
        {
            try
            {
                var spreadsheetFormula = new SpreadsheetFormula(formula, worksheet, locationType, locationName,
                    locationDetails);
                _result.Formulas.Add(spreadsheetFormula);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex,
                    $"Unable to analyze formula in {locationType.ToCustomString()} {locationName}");
            }
        }
    }

    /// <summary>
    /// Records the referencing object and then the destination range, both under the same
    /// connection name, in the collection created in Run.
    /// </summary>
    private void RegisterExternalConnection(string name, ExcelObjectType objectType, string objectName,
        CellRange destinationRange)
    {
        _result.ExternalConnections.AddUsage(name, (objectType, objectName));
        _result.ExternalConnections.AddRange(name, destinationRange);
    }

    /// <summary>
    /// A chart can add up to 2 + 2n formulas: its title's linked source, its category data, and
    /// each series' name and values. For example, a chart with two series adds at most six, and
    /// fewer where those properties are null. ChartCount only grows when the chart's body finishes
    /// without throwing.
    /// </summary>
    private void InspectCharts()
    {
        foreach (var worksheet in _workbook.Worksheets.Cast<Worksheet>())
        {
            foreach (var chart in worksheet.Charts.Cast<Chart>())
            {
                // Built before the try block so that the catch can report which chart failed.
                var currentLocationName = chart.Worksheet.Name + "!" + chart.Name;
                try
                {
                    // If Title is null or is not a ChartTextFrame, this line throws, and the catch
                    // below rethrows the exception with the chart's location attached.
                    RegisterFormula(((ChartTextFrame)chart.Title).LinkedSource, worksheet.Name, ExcelObjectType.Chart,
                        chart.Name,
                        "Chart title");
                    RegisterFormula(chart.NSeries.CategoryData, worksheet.Name, ExcelObjectType.Chart, chart.Name,
                        "Axis labels");
                    foreach (var serie in chart.NSeries.Cast<Series>())
                    {
                        RegisterFormula(serie.Name, worksheet.Name, ExcelObjectType.Chart, chart.Name,
                            "Series name '" + serie.DisplayName + "'");
                        RegisterFormula(serie.Values, worksheet.Name, ExcelObjectType.Chart, chart.Name,
                            "Series value '" + serie.DisplayName + "'");
                    }

                    _result.ChartCount++;
                }
                catch (Exception ex)
                {
                    // Adds context to the exception rather than wrapping it, and the bare throw
                    // keeps the original stack trace.
                    ex.Data["ErrorMessage"] = "Error at chart " + currentLocationName;
                    throw;
                }
            }
        }
    }

    /// <summary>
    /// A FormatConditionCollection holds several rules that share one set of ranges, so every rule
    /// is reported under the same range text. The count grows once per collection, not once per
    /// rule.
    /// </summary>
    private void InspectConditionalFormatRules()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            foreach (FormatConditionCollection conditionalFormatting in worksheet.ConditionalFormattings)
            {
                var conditionalFormatRules = Enumerable.Range(0, conditionalFormatting.Count)
                    .Select(i => conditionalFormatting[i]);

                foreach (var rule in conditionalFormatRules)
                {
                    var ranges = Enumerable.Range(0, conditionalFormatting.RangeCount)
                        .Select(i => conditionalFormatting.GetCellArea(i))
                        .Select(cellArea => cellArea.ToCellRange(worksheet.Name)).ToList();
                    // Passes true to ToString only for the first range, so the first range and the
                    // later ones are formatted differently before they are joined with commas.
                    var formattedRanges = string.Join(", ", ranges.Select((cellRange, i) => cellRange.ToString(i == 0)));

                    try
                    {
                        foreach (var formula in GetConditionalFormatFormulas(rule))
                        {
                            RegisterFormula(formula, worksheet.Name, ExcelObjectType.ConditionalFormatRule,
                                formattedRanges);
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Data["ErrorMessage"] = "Error at conditional format rule " + formattedRanges;
                        throw;
                    }
                }

                _result.ConditionalFormatCount++;
            }
        }
    }

    /// <summary>
    /// Yields the formula-bearing values for each handled rule type, including nulls, which
    /// RegisterFormula later drops; any other rule type yields nothing. Because this is an
    /// iterator, the properties are read while the caller enumerates, so any exception they raise
    /// lands inside the caller's try block.
    /// </summary>
    private static IEnumerable<string> GetConditionalFormatFormulas(FormatCondition rule)
    {
        switch (rule.Type)
        {
            case FormatConditionType.CellValue:
            case FormatConditionType.Expression:
            case FormatConditionType.DuplicateValues:
                yield return rule.Formula1;
                yield return rule.Formula2;
                break;
            case FormatConditionType.ColorScale:
                yield return rule.ColorScale.MinCfvo.Value?.ToString();
                // MidCfvo is null-checked itself, unlike MinCfvo and MaxCfvo, whose Values are the
                // only parts checked.
                yield return rule.ColorScale.MidCfvo?.Value?.ToString();
                yield return rule.ColorScale.MaxCfvo.Value?.ToString();
                break;
            case FormatConditionType.DataBar:
                yield return rule.DataBar.MinCfvo.Value?.ToString();
                yield return rule.DataBar.MaxCfvo.Value?.ToString();
                break;
            case FormatConditionType.IconSet:
                foreach (var cfvo in rule.IconSet.Cfvos)
                {
                    yield return cfvo.Value?.ToString();
                }

                break;
            case FormatConditionType.ContainsText:
                yield return rule.Text;
                break;
        }
    }

    /// <summary>
    /// The count grows once per validation object, whatever number of areas it covers, and its
    /// range text is built from all of its Areas.
    /// </summary>
    private void InspectDataValidationRules()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            foreach (var validation in worksheet.Validations)
            {
                var ranges = validation.Areas.Select(cellArea => cellArea.ToCellRange(worksheet.Name)).ToList();
                var formattedRanges = string.Join(", ", ranges.Select((cellRange, i) => cellRange.ToString(i == 0)));

                try
                {
                    GetDataValidationFormula(validation, out var formula1, out var formula2);
                    RegisterFormula(formula1, worksheet.Name, ExcelObjectType.DataValidationRule, formattedRanges);
                    RegisterFormula(formula2, worksheet.Name, ExcelObjectType.DataValidationRule, formattedRanges);
                }
                catch (Exception ex)
                {
                    ex.Data["ErrorMessage"] = "Error at data validation rule " + formattedRanges;
                    throw;
                }

                _result.DataValidationCount++;
            }
        }
    }

    private static void GetDataValidationFormula(Validation validation, out string? formula1, out string? formula2)
    {
        // These properties can contain cell references in Formula1 and Formula2 instead of hard values (eg =Sheet1!A1)
        // When this is the case, we will need these cell references to be used to check and/or replace sheet names in them
        formula1 = null;
        formula2 = null;

        // A value counts as a formula only if it starts with '=' and differs from '=' plus Value1.
        // For example, Formula1 "=10" with Value1 10 compares equal, so it is treated as a
        // constant and stays null.
        if (validation.Formula1 != null && validation.Formula1.StartsWith('=') &&
            validation.Formula1 != "=" + validation.Value1)
        {
            // The Formula property might be set but wrong, for instance =B5 instead of =Sheet2!B5 when referring to another sheet
            // To solve this, re-compile the formula via the Formula methods with offset 0
            formula1 = validation.GetFormula1(false, false, validation.Areas[0].StartRow,
                validation.Areas[0].StartColumn);
        }

        if (validation.Formula2 != null && validation.Formula2.StartsWith('=') &&
            validation.Formula2 != "=" + validation.Value2)
        {
            // Same as with Formula1
            formula2 = validation.GetFormula2(false, false, validation.Areas[0].StartRow,
                validation.Areas[0].StartColumn);
        }
    }

    /// <summary>
    /// Names without RefersTo and built-in names are skipped. When GetScope returns null, the
    /// location is the bare name text; otherwise it is written as scope!name.
    /// </summary>
    private void InspectDefinedNames()
    {
        foreach (var name in _workbook.Worksheets.Names.Where(x => x.RefersTo != null &&
                                                                   !x.IsBuiltInDefinedName()))
        {
            var scope = name.GetScope(_workbook);
            var currentLocationName = scope != null ? scope + "!" + name.Text : name.Text;
            try
            {
                RegisterFormula(name.RefersTo, scope, ExcelObjectType.DefinedName, currentLocationName);

                // Might be a query table
                if (name.SheetIndex != 0 && name.IsVisible)
                {
                    // SheetIndex 0 is excluded above, and the worksheet is looked up at SheetIndex
                    // - 1, so a SheetIndex of 1 maps to the first worksheet.
                    var worksheet = _workbook.Worksheets[name.SheetIndex - 1];
                    // A query table is matched by having the same name as the defined name, and
                    // only the first match is used.
                    var queryTable = worksheet.QueryTables.FirstOrDefault(x => x.Name == name.Text);
                    if (queryTable is not null)
                    {
                        RegisterExternalConnection(queryTable.ExternalConnection.Name, ExcelObjectType.DefinedName,
                            name.Text, new CellRange(queryTable.ResultRange));
                    }
                }

                _result.DefinedNameCount++;
            }
            catch (Exception ex)
            {
                ex.Data["ErrorMessage"] = "Error at defined name " + currentLocationName;
                throw;
            }
        }
    }

    private void InspectExternalConnections()
    {
        foreach (var externalConnection in _workbook.DataConnections)
        {
            if (externalConnection.CommandType == OLEDBCommandType.SQL && externalConnection.Command != null) // Only SQL has a Command
            {
                try
                {
                    // Passes the SQL command text through the same formula pipeline as cell
                    // formulas, with no worksheet, because a connection belongs to the workbook.
                    RegisterFormula(externalConnection.Command, null, ExcelObjectType.ExternalConnection,
                        externalConnection.Name);
                }
                catch (Exception ex)
                {
                    ex.Data["ErrorMessage"] = "Error at external connection " + externalConnection.Name;
                    throw;
                }
            }
        }
    }

    private void InspectPictures()
    {
        foreach (var worksheet in _workbook.Worksheets)
        {
            // The count grows for each picture, whether or not it has a formula.
            foreach (var picture in worksheet.Pictures)
            {
                var currentLocationName = worksheet.Name + "!" + picture.Name;
                try
                {
                    RegisterFormula(picture.Formula, worksheet.Name, ExcelObjectType.Picture, picture.Name);
                    _result.PictureCount++;
                }
                catch (Exception ex)
                {
                    ex.Data["ErrorMessage"] = "Error at picture " + currentLocationName;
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
                var currentLocationName = worksheet.Name + "!" + pivotTable.Name;
                try
                {
                    if (pivotTable.DataSource is not null)
                    {
                        // GetSource(true) can return several source strings, and each one becomes
                        // its own formula entry.
                        foreach (var dataSource in pivotTable.GetSource(true))
                        {
                            RegisterFormula(dataSource, worksheet.Name, ExcelObjectType.PivotTable, pivotTable.Name);
                        }
                    }

                    // The null-conditional handles a missing collection and FirstOrDefault handles
                    // an empty one, so pivot tables without a connection skip registration; only
                    // the first connection is recorded.
                    var sourceDataConnection = pivotTable.GetSourceDataConnections()?.FirstOrDefault();
                    if (sourceDataConnection is not null)
                    {
                        // Unlike tables, the usage is named with the sheet-qualified location, and
                        // the range recorded is TableRange1.
                        RegisterExternalConnection(sourceDataConnection.Name, ExcelObjectType.PivotTable,
                            currentLocationName, pivotTable.TableRange1.ToCellRange(worksheet.Name));
                    }

                    _result.PivotTableCount++;
                }
                catch (Exception ex)
                {
                    ex.Data["ErrorMessage"] = "Error at pivot table " + currentLocationName;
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
                var currentLocationName = worksheet.Name + "!" + table.DisplayName;
                try
                {
                    // A table can register up to two connection usages: one through its query
                    // table and one through an XML map.
                    if (table.QueryTable is not null)
                    {
                        RegisterExternalConnection(table.QueryTable.ExternalConnection.Name, ExcelObjectType.Table,
                            table.DisplayName, table.ToCellRange(worksheet.Name));
                    }

                    if (table.XmlMap is not null)
                    {
                        // Prefers the web query connection whose Url equals the map's binding Url;
                        // if none matches, the XML map's own name is used as the connection name.
                        var webQueryConnection = _workbook.DataConnections.OfType<WebQueryConnection>()
                            .FirstOrDefault(x => x.Url == table.XmlMap.DataBinding.Url);
                        RegisterExternalConnection(webQueryConnection?.Name ?? table.XmlMap.Name,
                            ExcelObjectType.Table, table.DisplayName, table.ToCellRange(worksheet.Name));
                    }

                    _result.TableCount++;
                }
                catch (Exception ex)
                {
                    ex.Data["ErrorMessage"] = "Error at table " + currentLocationName;
                    throw;
                }
            }
        }
    }
}
