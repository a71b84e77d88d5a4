using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Engine.Helpers;
using BellaTro.RiskFinder.Inspections;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Categories;
using BellaTro.RiskFinder.Model.Inspections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Workbook = Aspose.Cells.Workbook;

namespace BellaTro.RiskFinder.Engine;

/// <summary>
/// Runs risk inspections on an Excel file to detect findings.
/// </summary>
public class ExcelInspector
{
    private readonly ILogger _logger;

    public ExcelInspector(ILogger? logger = null)
    {
        // A missing logger becomes a no-op logger, so later stages never need a null check.
        _logger = logger ?? NullLogger<ExcelInspector>.Instance;
    }

    /// <summary>
    /// Gets info about all categories.
    /// </summary>
    public List<Category> GetCategories()
    {
        return InspectionInfo.Categories;
    }

    /// <summary>
    /// Gets info about all inspections that can be ran.
    /// </summary>
    public List<Inspection> GetInspections()
    {
        // Sorted by Id so callers get a stable order regardless of how the dictionary stores its
        // values.
        return InspectionInfo.Inspections.Values.OrderBy(x => x.Id).ToList();
    }

    /// <summary>
    /// Inspects a workbook to detect findings and generate metrics.
    /// </summary>
    public InspectionResult Inspect(Workbook workbook, CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();
        // The stages must run in this order: the analysis feeds the runner, and the runner's
        // findings feed the generator.
        ExcelAnalysis analysis = new ExcelAnalyzer(workbook, _logger).Run(cancellationToken);

        cancellationToken.ThrowIfCancellationRequested();
        InspectionRunnerResult result = new InspectionRunner(workbook, analysis, _logger).Run(cancellationToken);

        // The generator takes no token, so this is the last point where cancellation can stop the
        // work.
        cancellationToken.ThrowIfCancellationRequested();
        InspectionResultGenerator generator = new InspectionResultGenerator(workbook, analysis, result.Findings, result.PromptSuggestions, _logger);
        return generator.GetResult();
    }
}
