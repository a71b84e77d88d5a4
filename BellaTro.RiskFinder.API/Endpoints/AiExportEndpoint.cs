/*
 * Handles a POST that turns a cached inspection result into an Excel export plus a Markdown
 * instructions file holding the caller's prompt. Both files go into a fresh folder under the
 * system temp path. Checks run in order (non-empty id, non-blank prompt, cache hit), and each
 * failure returns before any file is touched. Creating the folder first deletes earlier subfolders
 * of the shared parent. The response carries both file paths rather than file contents.
 */
using Microsoft.AspNetCore.Mvc;
using BellaTro.RiskFinder.API.Export;
using BellaTro.RiskFinder.API.Helpers;
using BellaTro.RiskFinder.API.Models;
using System.Text;

namespace BellaTro.RiskFinder.API.Endpoints;

/// <summary>
/// Create AI prompt.
/// </summary>
public class AiExportEndpoint
{

    public static void Create(WebApplication app)
    {
        app.MapPost("/api/inspect/{id}/ai-export", CreateAiExport);
    }


    public static IResult CreateAiExport(Guid id, [FromBody] AiExportRequest aiExportRequest, ILogger<AiExportEndpoint> logger, ResultCache cache)
    {
        if (id == Guid.Empty)
        {
            logger.LogWarning("No inspection result given.");
            return Results.BadRequest("No inspection result given.");
        }

        if (string.IsNullOrWhiteSpace(aiExportRequest.Prompt))
        {
            logger.LogWarning("No prompt given.");
            return Results.BadRequest("No prompt given.");
        }

        if (!cache.GetResult(id, out var inspectionCacheEntry))
        {
            logger.LogWarning("Inspection result not found.");
            return Results.Text("Inspection result not found. Please refresh the inspection.", statusCode: StatusCodes.Status500InternalServerError);
        }

        logger.LogInformation("Creating AI prompt for inspection result '{Guid}'", inspectionCacheEntry.Guid);

        try
        {
            var tempFolder = CreateTempFolder();

            // The export is named after the workbook file without its extension, e.g.
            // "Budget.xlsx" gives "Budget - Risk Finder Export.xlsx".
            var fileName = Path.GetFileNameWithoutExtension(inspectionCacheEntry.Result.Workbook.FileName);
            var aiExportResponse = new AiExportResponse
            {
                ExportPath = Path.Combine(tempFolder, $"{fileName} - Risk Finder Export.xlsx"),
                PromptPath = Path.Combine(tempFolder, "Instructions.md")
            };

            // Only statuses and notes are copied; Destination stays unset because Save receives
            // the temp path directly.
            var exportRequest = new ExportRequest
            {
                FindingStatuses = aiExportRequest.FindingStatuses,
                FindingNotes = aiExportRequest.FindingNotes,
                InspectionNotes = aiExportRequest.InspectionNotes
            };

            var generator = new ExcelExportGenerator(inspectionCacheEntry, exportRequest);
            generator.Generate();
            generator.Save(aiExportResponse.ExportPath);
            // UTF8Encoding(false) writes the prompt without a byte-order mark.
            File.WriteAllText(aiExportResponse.PromptPath, aiExportRequest.Prompt, encoding: new UTF8Encoding(false));
            logger.LogInformation("Prompt created. Files saved: {PromptPath}", aiExportResponse.PromptPath);

            return Results.Ok(aiExportResponse);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Creating prompt failed.");
            // Files written before a failure stay in the folder until a later call sweeps it.
            return Results.Text(ex.Message, statusCode: StatusCodes.Status500InternalServerError);
        }
    }

    private static string CreateTempFolder()
    {
        var parentFolder = Path.Combine(Path.GetTempPath(), "BellaTro Risk Finder");
        var folder = Path.Combine(parentFolder, Guid.NewGuid().ToString());

        // Sweeping before creating keeps the new folder out of the same sweep.
        RemoveEarlierFolders(parentFolder);
        Directory.CreateDirectory(folder);
        return folder;
    }

    private static void RemoveEarlierFolders(string parentFolder)
    {
        if (Directory.Exists(parentFolder))
        {
            foreach (var directory in Directory.GetDirectories(parentFolder))
            {
                try
                {
                    // A folder still in use makes Delete throw and is skipped, so it is left for a
                    // later call.
                    Directory.Delete(directory, true);
                }
                catch (Exception)
                {
                    // ignore, directory still busy
                }
            }
        }
    }
}
