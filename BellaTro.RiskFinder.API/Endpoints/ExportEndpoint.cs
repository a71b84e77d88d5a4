/*
 * Handles a POST that writes a cached inspection result to an Excel file at a path given in the
 * request body. Checks run in order (id, destination, cache), and the first failure returns. Only
 * then is the workbook generated and saved. Success returns the destination path with a message.
 * Any exception is returned as its message with status 500.
 */
using Microsoft.AspNetCore.Mvc;
using BellaTro.RiskFinder.API.Export;
using BellaTro.RiskFinder.API.Helpers;
using BellaTro.RiskFinder.API.Models;

namespace BellaTro.RiskFinder.API.Endpoints;

/// <summary>
/// Export inspection result to Excel file.
/// </summary>
public class ExportEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapPost("/api/inspect/{id}/export", Export);
    }

    public static IResult Export(Guid id, [FromBody] ExportRequest exportRequest, ILogger<ExportEndpoint> logger, ResultCache cache)
    {
        if (id == Guid.Empty)
        {
            logger.LogWarning("No inspection result given.");
            return Results.BadRequest("No inspection result given.");
        }

        // Only null or empty is rejected; a whitespace-only destination is passed on to Save.
        if (string.IsNullOrEmpty(exportRequest.Destination))
        {
            logger.LogWarning("No destination file selected for export.");
            return Results.BadRequest("No destination file selected for export.");
        }

        if (!cache.GetResult(id, out var inspectionCacheEntry))
        {
            logger.LogWarning("Inspection result not found.");
            return Results.Text("Inspection result not found. Please refresh the inspection.", statusCode: StatusCodes.Status500InternalServerError);
        }

        logger.LogInformation("Generating export of inspection result '{Guid}'", inspectionCacheEntry.Guid);

        try
        {
            var generator = new ExcelExportGenerator(inspectionCacheEntry, exportRequest);
            generator.Generate();
            // The path is only tested by the actual write, whose errors land in the catch below.
            generator.Save(exportRequest.Destination);

            var response = new ExportResponse
            {
                Message = "Export successful",
                Path = exportRequest.Destination
            };
            logger.LogInformation("Export successful. File saved: {Destination}", exportRequest.Destination);
            return Results.Ok(response);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Export failed.");
            return Results.Text(ex.Message, statusCode: StatusCodes.Status500InternalServerError);
        }
    }
}
