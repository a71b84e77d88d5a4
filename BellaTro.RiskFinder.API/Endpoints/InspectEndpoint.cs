/*
 * Handles the GET that reads an Excel file from a local path and runs the inspector over it. The
 * result is stored in the shared cache under its Guid, which the export, AI-export and picture
 * endpoints later look up. Checks run in order (licensing setup, file given, license valid), each
 * returning early. The inspection stops when the client aborts or the configured timeout elapses.
 * Cancellation maps to status 499, other errors to 500.
 */
using Microsoft.Extensions.Configuration;
using BellaTro.RiskFinder.API.Helpers;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Engine;
using BellaTro.RiskFinder.Engine.IO;
using BellaTro.Tools.Licensing;
using System.Diagnostics;

namespace BellaTro.RiskFinder.API.Endpoints;

/// <summary>
/// Perform inspection
/// </summary>
public class InspectEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapGet("/api/inspect", Inspect);
    }


    public static IResult Inspect(string file, ILogger<InspectEndpoint> logger, LicenseHelper licenseHelper, IConfiguration configuration, ResultCache cache, CancellationToken cancellationToken)
    {
        if (!licenseHelper.IsValid(out var licenseEx))
        {
            logger.LogWarning(licenseEx, "Error initializing licensing.");
            return Results.Text(licenseEx.Message, statusCode: 500);
        }

        // Check if a file is selected
        if (string.IsNullOrEmpty(file))
        {
            logger.LogWarning("No file selected for inspection.");
            return Results.BadRequest("No file selected for inspection.");
        }

        // Check if license is valid
        if (!licenseHelper.ValidateLicense(out var licenseMessage))
        {
            logger.LogWarning("Invalid license. {LicenseMessage}", licenseMessage);
            return Results.Text(licenseMessage, statusCode: 403);
        }

        // Get timeout from configuration
        var timeoutMinutes = configuration.GetSection("Analysis").GetValue<int>("TimeoutMinutes");
        using var timeoutTokenSource = new CancellationTokenSource(TimeSpan.FromMinutes(timeoutMinutes));

        // Create linked token source with cancellation token and timeout
        var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutTokenSource.Token);

        logger.LogInformation("Start new inspection.");
        logger.LogInformation("> File: {File}", file);

        var stopwatch = Stopwatch.StartNew();
        try
        {
            // Read Excel workbook
            logger.LogDebug("Reading file '{FileName}'..", Path.GetFileName(file));
            // Loading takes no token and cannot be cancelled; only the inspection below observes
            // the linked token.
            var workbook = ExcelReader.LoadFile(file);
            logger.LogDebug("Reading file '{FileName}' finished.", Path.GetFileName(file));

            // Start inspection
            var inspectionResult = new ExcelInspector(logger).Inspect(workbook, linkedTokenSource.Token);
            // The format shows the seconds component with milliseconds, e.g. "12.345".
            logger.LogInformation("Inspection finished. Took {ElapsedSeconds} seconds.", stopwatch.Elapsed.ToString(@"s\.fff"));
            logger.LogInformation("Inspection result: {TotalCount} findings ({RiskCount} risks, {WeaknessCount} weaknesses, {ObservationCount} observations). Result: {Guid}",
                inspectionResult.FindingSummary.TotalCount, inspectionResult.FindingSummary.RiskCount, inspectionResult.FindingSummary.WeaknessCount, inspectionResult.FindingSummary.ObservationCount, inspectionResult.Guid);

            // Add inspection result to cache
            cache.SetResult(new InspectionCacheEntry
            {
                Guid = inspectionResult.Guid,
                Result = inspectionResult,
                Workbook = workbook
            });

            // Return inspection result
            return Results.Ok(inspectionResult);
        }
        catch (OperationCanceledException ex)
        {
            logger.LogWarning(ex, "Inspection cancelled.");
            return Results.Text(ex.Message, statusCode: 499); // 499 Client Closed Request
        }
        catch (AggregateException ex)
        {
            logger.LogError(ex, "Inspection failed.");
            // Only the first inner exception's message reaches the client; the full aggregate is
            // logged.
            return Results.Text(ex.InnerExceptions.First().Message, statusCode: StatusCodes.Status500InternalServerError);
        }
        catch (Exception ex)
        {
            // Detail stored under the "ErrorMessage" data key is appended to the log entry but not
            // to the response.
            logger.LogError(ex, "Inspection failed." + (ex.Data.Contains("ErrorMessage") ? " " + ex.Data["ErrorMessage"] : ""));
            return Results.Text(ex.Message, statusCode: StatusCodes.Status500InternalServerError);
        }
    }
}
