/*
 * Handles a GET route that loads the Excel file at the path given in the query, runs ExcelAnalyzer
 * on it, stores the result in ResultCache under its Guid and returns it. That Guid is the id the
 * export routes later use to find the result. Checks run in order: licensing must initialize, a
 * file must be given, and the license must validate. The analysis is bounded by a configured
 * timeout and by the client's request token through a linked token, and each kind of failure is
 * mapped to a status code: cancellation gives 499, other errors 500.
 */
using System.Diagnostics;
using Aspose.Cells;
using BellaTro.Explore.API.Helpers;
using BellaTro.Explore.API.Models;
using BellaTro.Explore.Engine;
using BellaTro.Explore.Engine.IO;
using BellaTro.Explore.Model;
using BellaTro.Tools.Licensing;

namespace BellaTro.Explore.API.Endpoints;

public class AnalyzeEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapGet("/api/analyze", Analyze);
    }

    public static IResult Analyze(string file, ILogger<AnalyzeEndpoint> logger, LicenseHelper licenseHelper,
        IConfiguration configuration, ResultCache cache, CancellationToken cancellationToken)
    {
        // Initialize.
        if (!licenseHelper.IsValid(out var exception))
        {
            logger.LogWarning(exception, "Error initializing licensing.");
            // Because this check runs before the file check, a licensing failure is reported as
            // 500 even when no file was given.
            return Results.Text(exception.Message, null, null, 500);
        }

        if (string.IsNullOrEmpty(file))
        {
            logger.LogWarning("No file selected for analysis.");
            return Results.BadRequest("No file selected for analysis.");
        }

        // Validate license.
        if (!licenseHelper.ValidateLicense(out var licenseMessage))
        {
            logger.LogWarning("Invalid license. {LicenseMessage}", licenseMessage);
            // An invalid license gives 403 with the licensing message as body.
            return Results.Text(licenseMessage, null, null, 403);
        }

        // Create cancellation token source.
        var timeoutMinutes = configuration.GetSection("Analysis").GetValue<int>("TimeoutMinutes");
        // A missing "Analysis:TimeoutMinutes" setting reads as 0, which gives a token that is
        // cancelled from the start.
        using var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMinutes(timeoutMinutes));

        // The linked token is cancelled by whichever fires first: the request being aborted or the
        // timeout.
        var linkedCancellationTokenSource =
            CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, cancellationTokenSource.Token);

        // Log input.
        logger.LogInformation("Start new analysis.");
        logger.LogInformation("> File: {File}", file);

        // Start.
        var stopwatch = Stopwatch.StartNew();

        try
        {
            // Read file.
            logger.LogDebug("Reading file '{FileName}'..", Path.GetFileName(file));
            // LoadFile takes no token, so the timeout and client abort only reach the analysis
            // step, not the file read.
            var workbook = ExcelReader.LoadFile(file);
            logger.LogDebug("Reading file '{FileName}' finished.", Path.GetFileName(file));

            // Run analysis.
            var excelAnalyzer = new ExcelAnalyzer(logger);
            var analysisResult = excelAnalyzer.Analyze(workbook, linkedCancellationTokenSource.Token);

            logger.LogInformation("Analysis finished. Took {ElapsedSeconds} seconds.",
                stopwatch.Elapsed.ToString("s\\.fff"));

            logger.LogInformation(
                "Analysis result: {TotalWorksheets} worksheets, {TotalCells} cells, {TotalFormulas} formulas, {TotalObjects} objects, {TotalReferences} references. Result: {Guid}",
                analysisResult.TotalWorksheets,
                analysisResult.TotalCells,
                analysisResult.TotalFormulas,
                analysisResult.TotalObjects,
                analysisResult.TotalReferences,
                analysisResult.Guid);

            // Cache result.
            cache.SetResult(new AnalysisCacheEntry { Guid = analysisResult.Guid, Result = analysisResult });

            // The result is cached only on success, so a failed or cancelled run leaves nothing
            // for the export routes to find.
            return Results.Ok(analysisResult);
        }
        catch (OperationCanceledException ex)
        {
            logger.LogWarning(ex, "Analysis cancelled.");
            // 499 is returned for both a timeout and a client abort, since both surface as
            // OperationCanceledException.
            return Results.Text(ex.Message, null, null, 499);
        }
        catch (AggregateException ex)
        {
            logger.LogError(ex, "Analysis failed.");
            // Only the first inner exception's message reaches the client.
            return Results.Text(ex.InnerExceptions.First().Message, null, null, 500);
        }
        catch (Exception ex)
        {
            // An "ErrorMessage" entry in the exception's Data is appended to the log line, while
            // the response carries only ex.Message.
            logger.LogError(ex,
                "Analysis failed." +
                (ex.Data.Contains("ErrorMessage") ? " " + ex.Data["ErrorMessage"] : ""));
            return Results.Text(ex.Message, null, null, 500);
        }
    }
}
