/*
 * Handles a GET that renders the cells behind one finding of a cached inspection as a PNG image.
 * The finding is looked up by its numeric id within the cached result. Only cell findings have a
 * picture; other findings get 404. Drawing uses the cached workbook's worksheet, so the cache
 * entry must hold both the result and the workbook.
 */
using BellaTro.RiskFinder.API.Helpers;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.RiskFinder.Engine.Helpers;

namespace BellaTro.RiskFinder.API.Endpoints;

/// <summary>
/// Get picture of finding.
/// </summary>
public class PictureEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapGet("/api/inspect/{id}/picture", Picture);
    }

    public static IResult Picture(Guid id, int findingId, ILogger<PictureEndpoint> logger, ResultCache cache)
    {
        if (id == Guid.Empty)
        {
            logger.LogWarning("No inspection result given.");
            return Results.BadRequest("No inspection result given.");
        }

        if (!cache.GetResult(id, out var inspectionCacheEntry))
        {
            logger.LogWarning("Inspection result not found.");
            return Results.Text("Inspection result not found. Please refresh the analysis.", statusCode: StatusCodes.Status500InternalServerError);
        }

        // Returns the first finding with this id, or null when none match.
        var finding = inspectionCacheEntry.Result.Findings.FirstOrDefault(x => x.Id == findingId);
        if (finding == null)
        {
            logger.LogWarning("Finding not found.");
            return Results.NotFound("Finding not found.");
        }

        if (finding is not CellFinding cellFinding)
        {
            logger.LogWarning("No picture for this finding.");
            return Results.NotFound("No picture for this finding.");
        }
        var cellRanges = cellFinding.CellRanges;

        try
        {
            logger.LogDebug("Generate picture of finding at {CellRanges}", cellRanges);
            // The cast treats every CellFinding as a WorksheetFinding, and the sheet is picked by
            // its Worksheet value. A failing cast or lookup ends in the catch as 500.
            var worksheet = inspectionCacheEntry.Workbook.Worksheets[((WorksheetFinding)finding).Worksheet];
            var pictureData = new PictureGenerator(cellRanges, worksheet).GeneratePicture();
            // An empty byte array is reported as an error rather than sent as an empty image.
            if (pictureData.Length == 0)
            {
                logger.LogWarning("Finding picture is empty.");
                return Results.Text("Finding picture is empty.", statusCode: StatusCodes.Status500InternalServerError);
            }
            return Results.File(fileContents: pictureData, contentType: "image/png");
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Generate picture failed.");
            return Results.Text(ex.Message, statusCode: StatusCodes.Status500InternalServerError);
        }
    }
}
