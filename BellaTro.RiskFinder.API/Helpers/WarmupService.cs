/*
 * Runs one full inspection of an embedded sample workbook in the background when the host starts,
 * and logs how long it took. StartAsync returns at once without waiting, so host startup is not
 * held up. The token only affects whether the queued task starts. The inspection itself runs with
 * no cancellation.
 */
using Aspose.Cells;
using Microsoft.Extensions.Hosting;
using BellaTro.RiskFinder.Analysis;
using System.Diagnostics;

namespace BellaTro.RiskFinder.API.Helpers;

public class WarmupService : IHostedService
{
    private readonly ILogger<WarmupService> _logger;

    public WarmupService(ILogger<WarmupService> logger)
    {
        _logger = logger;
    }

    public Task StartAsync(CancellationToken cancellationToken)
    {
        Task.Run(AnalyzeSampleSpreadsheet, cancellationToken);
        return Task.CompletedTask;
    }

    public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
    
    private void AnalyzeSampleSpreadsheet()
    {
        var stopwatch = Stopwatch.StartNew();
        // The full path is used only as the workbook's FileName. The content is read from the
        // embedded copy.
        var spreadsheet = Path.GetFullPath("Assets\\bellatro-sample.xlsm");
        var workbook = new Workbook(FileHelper.GetEmbeddedFile(@"Assets\bellatro-sample.xlsm")) { FileName = spreadsheet };
        var inspector = new Engine.ExcelInspector(null);
        inspector.Inspect(workbook, CancellationToken.None);
        // The elapsed time is printed as seconds and milliseconds, for example "3.042".
        _logger.LogInformation("Engine warmup finished. Took {ElapsedSeconds} s.", stopwatch.Elapsed.ToString(@"s\.fff"));
    }
}
