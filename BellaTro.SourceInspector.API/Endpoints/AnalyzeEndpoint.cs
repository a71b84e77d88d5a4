/*
 * Registers GET /api/analyze and serves it by checking that licensing can start, requiring a file,
 * worksheet and cell range, and then checking the license itself before any work begins. The
 * workbook comes from the shared ResultCache when it is already there, and is otherwise read from
 * disk and stored under the same path string, which the prepare and export handlers also use. The
 * analysis runs under one token that fires when the client aborts or when the configured timeout
 * ends. A finished result is cached for the export endpoint. Failures become text responses: 499
 * for cancellation and 500 for other errors.
 */
using System.Diagnostics;
using BellaTro.SourceInspector.API.Helpers;
using BellaTro.SourceInspector.Engine;
using BellaTro.SourceInspector.Engine.IO;
using BellaTro.Tools.Licensing;

namespace BellaTro.SourceInspector.API.Endpoints;

public class AnalyzeEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapGet("/api/analyze", Analyze);
    }

    public static IResult Analyze(
        string file,
        string worksheet,
        string cellRange,
        ILogger<AnalyzeEndpoint> logger,
        LicenseHelper licenseHelper,
        IConfiguration configuration,
        ResultCache cache,
        CancellationToken cancellationToken)
    {
        // IsValid runs before the input checks, so a licensing setup error gives 500 even for a
        // request with missing fields, while ValidateLicense runs after them and gives 403.
        if (!licenseHelper.IsValid(out var exception))
        {
            logger.LogWarning(exception, "Error initializing licensing.");
            return Results.Text(exception.Message, statusCode: StatusCodes.Status500InternalServerError);
        }

        if (string.IsNullOrEmpty(file))
        {
            logger.LogWarning("No file selected for analysis.");
            return Results.BadRequest("No file selected for analysis.");
        }

        if (string.IsNullOrEmpty(worksheet))
        {
            logger.LogWarning("No worksheet selected.");
            return Results.BadRequest("No worksheet selected.");
        }

        if (string.IsNullOrEmpty(cellRange))
        {
            logger.LogWarning("No cell range given.");
            return Results.BadRequest("No cell range given.");
        }

        if (!licenseHelper.ValidateLicense(out var message))
        {
            logger.LogWarning("Invalid license. {LicenseMessage}", message);
            return Results.Text(message, statusCode: StatusCodes.Status403Forbidden);
        }

        // The value is in minutes: a setting of 10 gives a ten-minute deadline from this point.
        var analysisTimeout = configuration.GetSection("Analysis").GetValue<int>("TimeoutMinutes");
        // This source is created outside the outer try so that the finally block can always
        // dispose it.
        var linkedCancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMinutes(analysisTimeout));

        try
        {
            // The linked token is cancelled when either the request's token or the timeout token
            // fires, and both cases arrive as an OperationCanceledException below.
            var combinedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, linkedCancellationTokenSource.Token);

            logger.LogInformation("Start new analysis.");
            logger.LogInformation("> File: {File}", file);
            logger.LogInformation("> Starting point: {Worksheet}!{CellRange}", worksheet, cellRange);
            var stopwatch = Stopwatch.StartNew();

            try
            {
                // On a cache hit, reading the file is skipped; the key is the path string exactly
                // as the client sent it.
                if (!cache.GetWorkbook(file, out var workbook))
                {
                    logger.LogDebug("Reading file '{FileName}'..", Path.GetFileName(file));
                    workbook = ExcelReader.LoadFile(file);
                    logger.LogDebug("Reading file '{FileName}' finished.", Path.GetFileName(file));
                    cache.SetWorkbook(file, workbook);
                }

                var sourceInspector = new Engine.SourceInspector(logger);
                var result = sourceInspector.Analyze(workbook, worksheet, cellRange, combinedCancellationTokenSource.Token);

                // The format prints only the seconds component with milliseconds, so 2.345 s shows
                // as 2.345 and 65.2 s shows as 5.200.
                logger.LogInformation("Analysis finished. Took {ElapsedSeconds} seconds.", stopwatch.Elapsed.ToString(@"s\.fff"));
                logger.LogInformation("Analysis result: {TotalObjects} objects, {TotalEndpoints} endpoints, {TotalPaths} edges, {TotalWorkbooks} workbooks. Result: {Guid}", result.Objects.Count, result.Endpoints.Count, result.Edges.Count, result.Workbooks.Count, result.Guid);
                // Storing the result lets ExportEndpoint find it later by the Guid that is
                // returned in this response.
                cache.SetResult(result);
                return Results.Ok(result);
            }
            catch (OperationCanceledException oce)
            {
                // This covers both a client abort and the analysis timeout, since both come
                // through the combined token.
                logger.LogWarning(oce, "Analysis cancelled.");
                return Results.Text(oce.Message, statusCode: 499);
            }
            catch (AggregateException age)
            {
                logger.LogError(age, "Analysis failed.");
                // Only the first inner exception's message reaches the client; the full set is
                // kept in the log entry.
                return Results.Text(age.InnerExceptions.First().Message, statusCode: StatusCodes.Status500InternalServerError);
            }
            catch (Exception ex)
            {
                // The extra ErrorMessage detail from the exception's Data goes only into the log,
                // and the response carries only ex.Message.
                logger.LogError(ex, "Analysis failed." + (ex.Data.Contains("ErrorMessage")
                    ? " " + ex.Data["ErrorMessage"]
                    : ""));
                return Results.Text(ex.Message, statusCode: StatusCodes.Status500InternalServerError);
            }
        }
        finally
        {
            linkedCancellationTokenSource?.Dispose();
        }
    }
}
