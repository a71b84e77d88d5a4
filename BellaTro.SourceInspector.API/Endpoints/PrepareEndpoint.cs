/*
 * Handles GET /api/prepare with the same licensing and file checks as analyze, then loads the
 * workbook through the shared cache. Because of that cache, a later analyze or export call for the
 * same path can skip reading the file. The response lists each worksheet's name and tab color as
 * an HTML color string, in the workbook's sheet order. No cancellation token is passed to the
 * loading code, so the 499 branch only catches cancellations raised inside the reader. Errors map
 * to 500, with any ErrorMessage detail written to the log only.
 */
using System.Diagnostics;
using BellaTro.SourceInspector.API.Helpers;
using BellaTro.SourceInspector.API.Models;
using BellaTro.SourceInspector.Engine.IO;
using BellaTro.SourceInspector.Model.Objects;
using BellaTro.Tools.Licensing;

namespace BellaTro.SourceInspector.API.Endpoints;

public class PrepareEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapGet("/api/prepare", Prepare);
    }

    public static IResult Prepare(
        string file,
        ILogger<PrepareEndpoint> logger,
        LicenseHelper licenseHelper,
        ResultCache cache)
    {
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

        // The license is checked only after the file parameter is known to be present, so a
        // missing file gives 400 before 403.
        if (!licenseHelper.ValidateLicense(out var message))
        {
            logger.LogWarning("Invalid license. {LicenseMessage}", message);
            return Results.Text(message, statusCode: StatusCodes.Status403Forbidden);
        }

        logger.LogInformation("Prepare analysis.");
        logger.LogInformation("> File: {File}", file);
        var stopwatch = Stopwatch.StartNew();

        try
        {
            // The workbook is cached under the path string as given, and the analyze endpoint
            // looks it up under that same key.
            if (!cache.GetWorkbook(file, out var workbook))
            {
                logger.LogDebug("Reading file '{FileName}'..", Path.GetFileName(file));
                workbook = ExcelReader.LoadFile(file);
                logger.LogDebug("Reading file '{FileName}' finished.", Path.GetFileName(file));
                cache.SetWorkbook(file, workbook);
            }

            var result = new PrepareResponse
            {
                Worksheets = workbook.Worksheets.Select(worksheet =>
                {
                    // ColorTranslator.ToHtml gives "#RRGGBB" for plain ARGB colors, a name for
                    // named colors, and an empty string for an empty color.
                    var tabColor = System.Drawing.ColorTranslator.ToHtml(worksheet.TabColor);
                    return new Worksheet(worksheet.Name, tabColor);
                }).ToList()
            };

            logger.LogInformation("Prepare finished: {TotalWorksheets} worksheets. Took {ElapsedSeconds} seconds.", result.Worksheets.Count, stopwatch.Elapsed.ToString(@"s\.fff"));
            return Results.Ok(result);
        }
        catch (OperationCanceledException oce)
        {
            logger.LogWarning(oce, "Prepare cancelled.");
            // 499 is returned for a cancellation so the client can tell it apart from a failure.
            return Results.Text(oce.Message, statusCode: 499);
        }
        catch (AggregateException age)
        {
            logger.LogError(age, "Prepare failed.");
            // Only the first inner exception's message goes to the client, and the rest stay in
            // the log.
            return Results.Text(age.InnerExceptions.First().Message, statusCode: StatusCodes.Status500InternalServerError);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Prepare failed." + (ex.Data.Contains("ErrorMessage")
                ? " " + ex.Data["ErrorMessage"]
                : ""));
            return Results.Text(ex.Message, statusCode: StatusCodes.Status500InternalServerError);
        }
    }
}
