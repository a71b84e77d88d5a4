/*
 * Handles a POST route that writes an Excel export of a cached analysis result to a destination
 * path chosen by the client, shaped by the ExportRequest body. Validation runs in the same order
 * as the AI export route: non-empty id, destination given, entry found in ResultCache. On success
 * it returns a message and the saved path.
 */
using Microsoft.AspNetCore.Mvc;
using BellaTro.Explore.API.Export;
using BellaTro.Explore.API.Helpers;
using BellaTro.Explore.API.Models;

namespace BellaTro.Explore.API.Endpoints;

public class ExportEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapPost("/api/analyze/{id}/export", Export);
    }

    public static IResult Export(Guid id, [FromBody] ExportRequest exportRequest, ILogger<ExportEndpoint> logger,
        ResultCache cache)
    {
        if (id == Guid.Empty)
        {
            logger.LogWarning("No analysis result given.");
            return Results.BadRequest("No analysis result given.");
        }

        // IsNullOrEmpty lets a destination made only of whitespace through to Save.
        if (string.IsNullOrEmpty(exportRequest.Destination))
        {
            logger.LogWarning("No destination file selected for export.");
            return Results.BadRequest("No destination file selected for export.");
        }

        if (!cache.GetResult(id, out var analysisCacheEntry))
        {
            logger.LogWarning("Analysis result not found.");
            return Results.Text(
                "Analysis result not found. Please refresh the analysis.", null, null, 500);
        }

        logger.LogInformation("Generating export of analysis result '{Guid}'", analysisCacheEntry.Guid);

        try
        {
            // Create Excel export.
            var excelExportGenerator = new ExcelExportGenerator(analysisCacheEntry, exportRequest);
            excelExportGenerator.Generate();
            excelExportGenerator.Save(exportRequest.Destination);

            var exportResponse = new ExportResponse
            {
                Message = "Export successful",
                Path = exportRequest.Destination
            };

            logger.LogInformation("Export successful. File saved: {Destination}", exportRequest.Destination);
            
            return Results.Ok(exportResponse);
        }
        catch (Exception e)
        {
            // Any exception, for example from an unwritable destination, gives status 500 with the
            // exception message.
            logger.LogError(e, "Export failed.");
            return Results.Text(e.Message, null, null, 500);
        }
    }
}
