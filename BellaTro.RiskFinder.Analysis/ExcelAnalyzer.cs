/*
 * Builds an ExcelAnalysis for a workbook in four passes: worksheets, objects, formulas and then
 * VBA modules. Each pass writes its results into the shared _analysis field, which Run replaces on
 * every call. The order matters: the worksheet pass creates the Formulas collection, the object
 * pass adds to it, and the formula pass reads it. When a pass fails, the exception gets an
 * "ErrorMessage" entry in its Data naming the worksheet or module before it is rethrown.
 */
using Aspose.Cells;
using Microsoft.Extensions.Logging;
using BellaTro.RiskFinder.Analysis.Implementation;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis;

/// <summary>
/// An Excel analyzer capable of scanning and analyzing Excel workbook content.
/// </summary>
public class ExcelAnalyzer
{
    private readonly Workbook _workbook;
    /// <summary>
    /// Set at the start of each Run, so the private passes depend on Run having started them.
    /// </summary>
    private ExcelAnalysis? _analysis;
    private readonly ILogger _logger;

    public ExcelAnalyzer(Workbook workbook, ILogger? logger = null)
    {
        _workbook = workbook;
        // Falls back to NullLogger, so the rest of the class never checks the logger for null.
        _logger = logger ?? Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance;
    }

    public ExcelAnalysis Run(CancellationToken cancellationToken = default)
    {
        _analysis = new ExcelAnalysis();

        // Analyze workbook content.
        AnalyzeWorksheets(cancellationToken);
        // Runs after the worksheet pass because it adds formulas to the collection that pass
        // creates.
        AnalyzeObjects(cancellationToken);
        // Runs last among the workbook passes so it sees formulas from both the worksheet and
        // object passes.
        AnalyzeFormulas(cancellationToken);

        // Analyze VBA content.
        AnalyzeVbaModules(cancellationToken);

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
                var worksheetInfo = new WorksheetAnalysis(worksheet, _logger).Run();
                // Assigning through the indexer means a repeated worksheet name replaces the
                // earlier entry instead of throwing.
                worksheets[worksheet.Name] = worksheetInfo;
                _logger.LogDebug("- {CellCount} cells, {Blocks} blocks, {Formulas} formulas found in '{Worksheet}'",
                                         worksheetInfo.CellMaps[CellClassification.NonEmpty].CellCount,
                                         worksheetInfo.Blocks.Count, worksheetInfo.Formulas.Count,
                                         worksheet.Name);
            }
            catch (Exception e) when (!e.Data.Contains("ErrorMessage"))
            {
                e.Data["ErrorMessage"] = $"Error at worksheet {worksheet.Name}";
                throw;
            }
        }

        // Each aggregate is checked for cancellation before it is built. Worksheets is assigned
        // last, so if the pass is cancelled partway it is never set.
        cancellationToken.ThrowIfCancellationRequested();
        _analysis!.Blocks = new BlockCollection(worksheets.Values.Select(x => x.Blocks));

        cancellationToken.ThrowIfCancellationRequested();
        _analysis.Cells = new CellCollection(worksheets.Values.Select(x => x.CellMaps));

        cancellationToken.ThrowIfCancellationRequested();
        _analysis.Formulas = new FormulaCollection(worksheets.Values.Select(x => x.Formulas));

        cancellationToken.ThrowIfCancellationRequested();
        _analysis.Worksheets = worksheets;

        _logger.LogDebug(">> {Worksheets} worksheets, {Cells} cells, {Blocks} blocks, {Formulas} formulas",
                                 _analysis.Worksheets.Count, _analysis.Cells.TotalCellCount,
                                 _analysis.Blocks.Count, _analysis.Formulas.Count);
    }

    private void AnalyzeObjects(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Analyzing objects..");

        var result = new ObjectAnalysis(_workbook, _logger).Run(cancellationToken);
        _analysis!.ExternalConnections = result.ExternalConnections;
        // Requires Formulas to have been created by AnalyzeWorksheets; otherwise this call fails
        // on null.
        _analysis.Formulas.Add(result.Formulas);

        _logger.LogDebug(">> {Charts} charts, {ConditionalFormats} conditional format rules, {DataValidations} data validation rules, {DefinedNames} defined names, {ExternalLinks} external links, {Pictures} pictures, {PivotTables} pivot tables, {Tables} tables",
                                 result.ChartCount, result.ConditionalFormatCount,
                                 result.DataValidationCount, result.DefinedNameCount,
                                 result.ExternalLinkCount, result.PictureCount,
                                 result.PivotTableCount, result.TableCount);
    }

    private void AnalyzeFormulas(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Analyzing formulas..");

        var result = new FormulaAnalysis(_workbook, _analysis!.Formulas).Run(cancellationToken);
        _analysis.DefinedNames = result.DefinedNames;
        _analysis.ExternalLinks = result.ExternalLinks;
        _analysis.References = result.References;

        _logger.LogDebug(">> {References} references, {UniqueReferences} unique references, {ReferencedCells} referenced cells, {ReferencedRanges} referenced ranges",
                                 _analysis.References.Count, _analysis.References.UniqueReferences,
                                 _analysis.References.ReferencedCells, _analysis.References.ReferencedRanges);
    }

    private void AnalyzeVbaModules(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Analyzing VBA modules..");

        // Created before the early return, so VbaModules is an empty dictionary, not null, for
        // workbooks without VBA.
        _analysis!.VbaModules = new Dictionary<VbaModule, VbaModuleInfo>();

        // Return early if no VBA code is detected.
        if (_workbook.VbaProject == null)
        {
            return;
        }

        foreach (var vbaModule in _workbook.VbaProject.Modules)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                var module = VbaModuleExtractor.GetVbaModule(vbaModule, _workbook);

                // Modules whose code is empty are skipped and are not added to the dictionary.
                if (!string.IsNullOrEmpty(module.Code))
                {
                    var vbaModuleInfo = new VbaModuleAnalysis(module, _logger).Run();
                    // Dictionary.Add throws on a duplicate module key; that error reaches the
                    // catch below like any other.
                    _analysis.VbaModules.Add(module, vbaModuleInfo);
                }
            }
            catch (Exception e)
            {
                // Unlike the worksheet pass, this overwrites any ErrorMessage already attached to
                // the exception.
                e.Data["ErrorMessage"] = $"Error at VBA module {vbaModule.Name}";
                throw;
            }
        }

        _logger.LogDebug(">> {vbaModules} vbaModules", _analysis.VbaModules.Count);
    }
}
