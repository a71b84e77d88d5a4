/*
 * Handles POST /api/analyze/{id}/export by first finding the cached analysis result for the id. It
 * then finds the cached workbook at the path of that result's first workbook, and builds and saves
 * an Excel export to the destination named in the request body. Both lookups depend on an earlier
 * analyze call that used the same ResultCache. If either one is missing, the handler answers 500
 * and asks the client to run the analysis again.
 */
using Microsoft.AspNetCore.Mvc;
using BellaTro.SourceInspector.API.Export;
using BellaTro.SourceInspector.API.Helpers;
using BellaTro.SourceInspector.API.Models;

namespace BellaTro.SourceInspector.API.Endpoints;

public class ExportEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapPost("/api/analyze/{id}/export", Export);
    }

    public static IResult Export(
        Guid id,
        [FromBody] ExportRequest exportRequest,
        ILogger<ExportEndpoint> logger,
        ResultCache cache)
    {
        // The empty Guid is rejected before the lookup, so a missing route value gives 400 and not
        // a cache miss.
        if (id == Guid.Empty)
        {
            logger.LogWarning("No analysis result given.");
            return Results.BadRequest("No analysis result given.");
        }

        if (string.IsNullOrEmpty(exportRequest.Destination))
        {
            logger.LogWarning("No destination file selected for export.");
            return Results.BadRequest("No destination file selected for export.");
        }

        if (!cache.GetResult(id, out var result))
        {
            logger.LogWarning("Analysis result not found.");
            return Results.Text("Analysis result not found. Please refresh the analysis.", statusCode: StatusCodes.Status500InternalServerError);
        }

        // Only the first workbook entry serves as the export source, so the result must hold at
        // least one workbook.
        if (!cache.GetWorkbook(result.Workbooks[0].FullPath, out var sourceWorkbook))
        {
            logger.LogWarning("Workbook not found.");
            return Results.Text("Workbook not found. Please refresh the analysis.", statusCode: StatusCodes.Status500InternalServerError);
        }

        logger.LogInformation("Generating export of analysis result '{Guid}'", result.Guid);

        try
        {
            var exportGenerator = new ExcelExportGenerator(result);
            // Generate fills the export from the source workbook and must run before Save writes
            // it to the destination path.
            exportGenerator.Generate(sourceWorkbook);
            exportGenerator.Save(exportRequest.Destination);

            var exportResponse = new ExportResponse
            {
                Message = "Export successful",
                Path = exportRequest.Destination
            };

            logger.LogInformation("Export successful. File saved: {Destination}", exportRequest.Destination);
            return Results.Ok(exportResponse);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Export failed.");
            return Results.Text(ex.Message, statusCode: StatusCodes.Status500InternalServerError);
        }
    }
}
