/*
 * Runs a workbook analysis in three steps that must stay in this order. First each worksheet is
 * analyzed and its formulas gathered. Then workbook objects add their formulas and mark
 * external-connection ranges in the per-sheet maps. Last, formula analysis runs over the combined
 * collection and fills in defined names. All steps write into one ExcelAnalysis created per Run
 * call, and the cancellation token is checked between sheets and between steps.
 */
using Aspose.Cells;
using BellaTro.SourceInspector.Analysis.Implementation;
using BellaTro.SourceInspector.Analysis.Model;
using Microsoft.Extensions.Logging;

namespace BellaTro.SourceInspector.Analysis;

public class ExcelAnalyzer
{
    private readonly Workbook _workbook;
    private ExcelAnalysis? _analysis;
    private readonly ILogger _logger;

    public ExcelAnalyzer(Workbook workbook, ILogger? logger = null)
    {
        _workbook = workbook;
        _logger = logger ?? Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance;
    }

    public ExcelAnalysis Run(CancellationToken cancellationToken = default)
    {
        // A new result is made per call, so a second Run does not mix with the first; the later
        // steps rely on it being set here.
        _analysis = new ExcelAnalysis();

        AnalyzeWorksheets(cancellationToken);

        AnalyzeObjects(cancellationToken);

        AnalyzeFormulas(cancellationToken);

        return _analysis;
    }

    private void AnalyzeWorksheets(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Analyzing worksheets..");

        var worksheets = new Dictionary<string, WorksheetInfo>();

        foreach (var worksheet in _workbook.Worksheets)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                var result = new WorksheetAnalysis(worksheet, _logger).Run();
                // Keyed by sheet name, because AnalyzeObjects later looks sheets up by this name.
                worksheets[worksheet.Name] = result;

                _logger.LogDebug("- {CellCount} cells, {Formulas} formulas found in '{Worksheet}'",
                    result.CellMaps[CellClassification.NonEmpty].CellCount, result.Formulas.Count, worksheet.Name);
            }
            catch (Exception ex) when (!ex.Data.Contains("ErrorMessage"))
            {
                // The filter only tags exceptions not already tagged, so the innermost message
                // wins; the bare throw keeps the original stack trace.
                ex.Data["ErrorMessage"] = $"Error at worksheet {worksheet.Name}";
                throw;
            }
        }

        cancellationToken.ThrowIfCancellationRequested();
        // Merges every sheet's formulas into one collection, which object analysis then extends
        // and formula analysis reads.
        _analysis!.Formulas = new FormulaCollection(worksheets.Values.Select(x => x.Formulas));

        cancellationToken.ThrowIfCancellationRequested();
        _analysis.Worksheets = worksheets;

        _logger.LogDebug(">> {Worksheets} worksheets, {Cells} cells, {Formulas} formulas", _analysis.Worksheets.Count, _analysis.Worksheets.Values.Sum(x => x.CellMaps[CellClassification.NonEmpty].CellCount), _analysis.Formulas.Count);
    }

    private void AnalyzeObjects(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Analyzing objects..");
        var objects = new ObjectAnalysis(_workbook, _logger).Run(cancellationToken);

        _analysis!.ExternalConnections = objects.ExternalConnections;
        // Object formulas join the sheet formulas before AnalyzeFormulas runs, so they are
        // analyzed too.
        _analysis.Formulas.Add(objects.Formulas);

        foreach (var cellRange in objects.ExternalConnections.GetAllRanges())
            _analysis.Worksheets[cellRange.Worksheet].CellMaps[CellClassification.ExternalData].AddCellRange(cellRange);

        _logger.LogDebug(">> {Charts} charts, {ConditionalFormats} conditional format rules, {DataValidations} data validation rules, {DefinedNames} defined names, {ExternalConnections} external connections, {ExternalLinks} external links, {Pictures} pictures, {PivotTables} pivot tables, {Tables} tables", objects.ChartCount, objects.ConditionalFormatCount, objects.DataValidationCount, objects.DefinedNameCount, objects.ExternalConnections.Count, objects.ExternalLinkCount, objects.PictureCount, objects.PivotTableCount, objects.TableCount);
    }

    private void AnalyzeFormulas(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Analyzing formulas..");
        // The log line below sums ReferenceCount across this same collection after the run.
        var formulaAnalysisResult = new FormulaAnalysis(_workbook, _analysis!.Formulas).Run(cancellationToken);
        _analysis.DefinedNames = formulaAnalysisResult.DefinedNames;

        _logger.LogDebug(">> {References} references", _analysis.Formulas.Sum(x => x.ReferenceCount));
    }
}
