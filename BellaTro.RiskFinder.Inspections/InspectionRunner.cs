/*
 * Runs each inspection created for a workbook and its analysis, dispatching it by kind to its unit
 * of work: the workbook, cells, VBA, each worksheet formula, each worksheet, each chart or each
 * pivot table. Each inspection then aggregates its raw findings and may offer a prompt suggestion,
 * stored under its id. Findings are collected in inspection order, which is ordered by id, and
 * numbered afterwards, so a finding's Id is its index in the combined list. Cancellation is
 * checked before each inspection and before each formula.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model.Findings;
using Microsoft.Extensions.Logging;

namespace BellaTro.RiskFinder.Inspections;

/// <summary>
/// Runs every inspection over the analysis of a workbook.
/// </summary>
public class InspectionRunner
{
    private readonly Workbook _workbook;
    private readonly ExcelAnalysis _analysis;
    private readonly ILogger _logger;

    public InspectionRunner(Workbook workbook, ExcelAnalysis analysis, ILogger logger)
    {
        _workbook = workbook;
        _analysis = analysis;
        _logger = logger;
    }

    /// <summary>
    /// Throws OperationCanceledException when cancelled; otherwise returns all findings with ids 0
    /// to n-1.
    /// </summary>
    public InspectionRunnerResult Run(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Running inspections..");

        var result = new InspectionRunnerResult();

        foreach (var inspection in InspectionInfo.CreateInspections(_workbook, _analysis))
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                // ToList forces the lazy sequence from RunInspection inside the try, so errors
                // raised while enumerating are tagged with this inspection's name.
                var findings = inspection.Aggregate(RunInspection(inspection, cancellationToken).ToList()).ToList();

                var promptSuggestion = inspection.GetInspectionPromptSuggestion(findings);
                if (promptSuggestion != null)
                {
                    result.PromptSuggestions[inspection.Id] = promptSuggestion;
                }

                result.Findings.AddRange(findings);
            }
            catch (Exception e) when (e is not OperationCanceledException && !e.Data.Contains("ErrorMessage"))
            {
                // The filter leaves cancellation untagged and keeps a message already set; throw
                // rethrows with the original stack.
                e.Data["ErrorMessage"] = $"Error at inspection {inspection.Name}";
                throw;
            }
        }

        // The id of a finding is its index in the findings.
        for (var i = 0; i < result.Findings.Count; i++)
        {
            result.Findings[i].Id = i;
        }

        _logger.LogDebug(">> {Findings} findings", result.Findings.Count);

        return result;
    }

    private IEnumerable<Finding> RunInspection(Inspection inspection, CancellationToken cancellationToken)
    {
        switch (inspection)
        {
            case WorkbookInspection workbookInspection:
                return workbookInspection.Run();
            case CellInspection cellInspection:
                return cellInspection.Run();
            case VbaInspection vbaInspection:
                return vbaInspection.Run();
            case FormulaInspection formulaInspection:
                // Only WorksheetFormula entries of the analysis are passed on; any other formula
                // kind is skipped.
                return _analysis.Formulas.OfType<WorksheetFormula>()
                    .SelectMany(formula =>
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        return formulaInspection.Run(formula);
                    });
            case WorksheetInspection worksheetInspection:
                return _workbook.Worksheets.SelectMany(worksheet => worksheetInspection.Run(worksheet));
            case ChartInspection chartInspection:
                return _workbook.Worksheets.SelectMany(worksheet => worksheet.Charts).SelectMany(chart => chartInspection.Run(chart));
            case PivotTableInspection pivotTableInspection:
                return _workbook.Worksheets.SelectMany(worksheet => worksheet.PivotTables.SelectMany(pivotTable => pivotTableInspection.Run(pivotTable, worksheet.Name)));
            // An inspection of any other kind yields no findings.
            default:
                return [];
        }
    }
}
