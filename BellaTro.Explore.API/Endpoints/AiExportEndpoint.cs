/*
 * Handles a POST route that takes a cached analysis result by id, writes an Excel export of it and
 * the caller's prompt text into a new folder under the system temp path, and returns the paths of
 * those files. Three checks run in order before any file work: a non-empty id, a non-blank prompt,
 * and an entry found in ResultCache. CreateTempFolder first deletes earlier subfolders under a
 * shared parent, so only the newest export folder is kept where deletion succeeds. The response
 * also holds a visualization path for which no file is written in this method.
 */
using System.Text;
using Microsoft.AspNetCore.Mvc;
using BellaTro.Explore.API.Export;
using BellaTro.Explore.API.Helpers;
using BellaTro.Explore.API.Models;

namespace BellaTro.Explore.API.Endpoints;

public class AiExportEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapPost("/api/analyze/{id}/ai-export", CreateAiExport);
    }

    public static IResult CreateAiExport(Guid id, [FromBody] AiExportRequest aiExportRequest,
        ILogger<AiExportEndpoint> logger, ResultCache cache)
    {
        // An empty id is rejected with 400 before the cache is consulted.
        if (id == Guid.Empty)
        {
            logger.LogWarning("No analysis result given.");
            return Results.BadRequest("No analysis result given.");
        }

        // IsNullOrWhiteSpace also rejects a prompt made only of spaces or line breaks.
        if (string.IsNullOrWhiteSpace(aiExportRequest.Prompt))
        {
            logger.LogWarning("No prompt given.");
            return Results.BadRequest("No prompt given.");
        }

        // A missing entry gives status 500, not 404, with text telling the client to run the
        // analysis again.
        if (!cache.GetResult(id, out var analysisCacheEntry))
        {
            logger.LogWarning("Analysis result not found.");
            return Results.Text(
                "Analysis result not found. Please refresh the analysis.", null, null, 500);
        }

        logger.LogInformation("Creating AI prompt for analysis result '{Guid}'",
            analysisCacheEntry.Guid);

        try
        {
            // Set export parameters.
            var tempPath = CreateTempFolder();
            // Only the workbook's base name is kept, so "Budget.xlsx" yields "Budget - Explore
            // Export.xlsx" and "Budget - Visualization.png".
            var workbookName = Path.GetFileNameWithoutExtension(
                analysisCacheEntry.Result.Workbook.FileName);
            var aiExportResponse = new AiExportResponse
            {
                ExportPath = Path.Combine(tempPath, workbookName + " - Explore Export.xlsx"),
                PromptPath = Path.Combine(tempPath, "Instructions.md"),
                VisualizationPath = Path.Combine(tempPath, workbookName + " - Visualization.png")
            };

            // Create Excel export.
            var excelExportGenerator = new ExcelExportGenerator(analysisCacheEntry, new ExportRequest());
            // A default ExportRequest is used here, so nothing in the AI request shapes the
            // export; Generate must run before Save writes the result.
            excelExportGenerator.Generate();
            excelExportGenerator.Save(aiExportResponse.ExportPath);

            // Save the prompt to a file.
            File.WriteAllText(aiExportResponse.PromptPath, aiExportRequest.Prompt, new UTF8Encoding(false));

            logger.LogInformation("Prompt created. Files saved: {PromptPath}",
                aiExportResponse.PromptPath);
            
            return Results.Ok(aiExportResponse);
        }
        catch (Exception e)
        {
            // Any failure here, whether in creating the folder, generating, saving or writing the
            // prompt, ends in status 500 with the exception message.
            logger.LogError(e, "Creating prompt failed.");
            return Results.Text(e.Message, null, null, 500);
        }
    }

    private static string CreateTempFolder()
    {
        var parentPath = Path.Combine(Path.GetTempPath(), "BellaTro Explore");
        // Each call gets its own GUID-named subfolder, so two exports never share file paths.
        var tempPath = Path.Combine(parentPath, Guid.NewGuid().ToString());

        // Remove earlier temp folders.
        RemoveEarlierFolders(parentPath);

        // Cleanup runs before this line, so the folder just named is not among those deleted.
        Directory.CreateDirectory(tempPath);

        return tempPath;
    }

    private static void RemoveEarlierFolders(string parentPath)
    {
        if (Directory.Exists(parentPath))
        {
            var folders = Directory.GetDirectories(parentPath);
            foreach (var folder in folders)
            {
                try
                {
                    // Deletion is recursive; an exception is swallowed so that one folder that
                    // cannot be removed does not block the new export.
                    Directory.Delete(folder, true);
                }
                catch (Exception)
                {
                    // Probably still in use.
                }
            }
        }
    }
}
