/*
 * Hosted service that analyzes an embedded sample workbook once at startup on a background task
 * and logs how long it took. StartAsync returns at once without waiting for that task, and
 * StopAsync does nothing.
 */
using Aspose.Cells;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace BellaTro.Explore.API.Helpers
{
    public class WarmupService : IHostedService
    {
        private readonly ILogger<WarmupService> _logger;

        public WarmupService(ILogger<WarmupService> logger)
        {
            _logger = logger;
        }

        public Task StartAsync(CancellationToken cancellationToken = default)
        {
            // The token can only keep the task from starting; the analysis itself runs with
            // CancellationToken.None.
            _ = Task.Run(AnalyzeSampleSpreadsheet, cancellationToken);
            return Task.CompletedTask;

        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        private void AnalyzeSampleSpreadsheet()
        {
            var stopwatch = Stopwatch.StartNew();
            var workbook = new Workbook(FileHelper.GetEmbeddedFile("Assets\\bellatro-sample.xlsm"));
            workbook.FileName = Path.GetFullPath("Assets\\bellatro-sample.xlsm");
            var analyzer = new ExcelAnalyzer(null);
            analyzer.Analyze(workbook, CancellationToken.None);
            // The custom format shows only the seconds component and milliseconds, for example
            // 2.345.
            _logger.LogInformation("Engine warmup finished. Took {ElapsedSeconds} s.", stopwatch.Elapsed.ToString("s\\.fff"));

        }
    }
}
