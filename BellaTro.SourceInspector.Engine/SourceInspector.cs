/*
 * Runs a full workbook analysis, then source detection for one worksheet and address, and packs
 * the results into a new SourceInspectionResult. The logger defaults to a no-op logger when none
 * is given.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using BellaTro.SourceInspector.Analysis;
using BellaTro.SourceInspector.Model;
using BellaTro.SourceInspector.Model.Objects;
using IExcelObject = BellaTro.SourceInspector.Model.Objects.IExcelObject;

namespace BellaTro.SourceInspector.Engine;

public class SourceInspector
{
    private readonly ILogger _logger;

    public SourceInspector(ILogger logger = null)
    {
        _logger = logger ?? NullLogger<SourceInspector>.Instance;
    }

    public SourceInspectionResult Analyze(Aspose.Cells.Workbook workbook, string worksheet, string address, CancellationToken cancellationToken = default)
    {
        // Cancellation is checked before and after the analysis and passed into the analyzer;
        // source detection itself gets no token.
        cancellationToken.ThrowIfCancellationRequested();
        var analysis = new ExcelAnalyzer(workbook, _logger).Run(cancellationToken);
        cancellationToken.ThrowIfCancellationRequested();
        var sw = System.Diagnostics.Stopwatch.StartNew();
        // Detection time is written to the console, not to the logger.
        var source = new SourceDetector(workbook, analysis, _logger).Run(worksheet, address);
        Console.WriteLine($"SourceDetector.Run(): {sw.ElapsedMilliseconds} ms");
        return new SourceInspectionResult
        {
            Guid = Guid.NewGuid(),
            Objects = source.Objects.ToList(),
            Endpoints = source.Endpoints.Select(x => x.Id).ToList(),
            Edges = source.Edges.ToList(),
            Workbooks = source.Workbooks.Values.ToList()
        };
    }
}
