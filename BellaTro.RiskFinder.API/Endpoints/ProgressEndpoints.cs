using System;
using System.IO;
using System.Linq;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using BellaTro.RiskFinder.API.Helpers;
using BellaTro.RiskFinder.API.Import;
using BellaTro.RiskFinder.API.Models;

using BellaTro.RiskFinder.Engine.IO;

namespace BellaTro.RiskFinder.API.Endpoints;

/// <summary>
/// API Endpoints for restoring and saving progress of inspection result findings.
/// </summary>
public class ProgressEndpoints
{
	/// <summary>
	/// Creates API endpoints for restoring and saving progress of inspection result findings.
	/// </summary>
	/// <param name="app">Application object</param>
	public static void Create(WebApplication app)
	{
		// All four routes key on the inspection result id; import takes the path of the file to
		// read from the query string.
		app.MapPost("/api/inspect/{id}/save-progress", SaveProgress);
		app.MapGet("/api/inspect/{id}/restore-progress", RestoreProgress);
		app.MapGet("/api/inspect/{id}/import-progress", ImportProgress);
		app.MapDelete("/api/inspect/{id}/delete-progress", DeleteProgress);
	}

	/// <summary>
	/// Saves progress of inspection result findings.
	/// </summary>
	/// <remarks>
	/// This API endpoint saves finding statuses and inspection notes of and inspection result.
	/// This progress can be restored in next use of Risk Finder.
	/// </remarks>
	/// <param name="id">Inspection result ID</param>
	/// <param name="request">Save request containing finding statuses and notes</param>
	/// <param name="logger">Logging service</param>
	/// <param name="cache">Result cache</param>
	/// <param name="storage">Result storage</param>
	/// <returns>Success message</returns>
	public static IResult SaveProgress(Guid id, [FromBody] SaveRequest request, ILogger<ProgressEndpoints> logger, ResultCache cache, ResultStorage storage)
	{
		// An empty Guid is rejected before the cache is touched.
		if (id == Guid.Empty)
		{
			logger.LogWarning("No inspection result given.");
			return Results.BadRequest("No inspection result given.");
		}

		// A result missing from the cache answers 500, not 404, and asks the client to refresh the
		// inspection.
		if (!cache.GetResult(id, out InspectionCacheEntry entry))
		{
			logger.LogWarning("Inspection result not found.");
			return Results.Text("Inspection result not found. Please refresh the inspection.", statusCode: 500);
		}

		string? file = entry.Result.Workbook.FilePath;
		logger.LogInformation("Saving progress of file '{File}' and result '{Guid}'", Path.GetFileName(file), entry.Guid);

		// The storage path comes from the workbook's file path alone, so saved progress belongs to
		// the workbook file rather than to this result id.
		string resultPath = storage.GetResultPath(file!);
		logger.LogInformation("> File: {ResultPath}", resultPath);

		try
		{
			// Logging and the response follow only a completed save; any exception ends in a 500
			// with a generic message and the details in the log.
			storage.SaveResult(resultPath, entry.Result!, request.FindingStatuses, request.FindingNotes, request.InspectionNotes);

			SaveResponse response = new()
			{
				Message = "Save successful."
			};

			logger.LogInformation("Save successful. Saved {FindingStatusCount} finding statuses, {FindingNoteCount} finding notes and {InspectionNoteCount} inspection notes.",
				request.FindingStatuses.Count, request.FindingNotes.Count, request.InspectionNotes.Count);

			return Results.Ok(response);
		}
		catch (Exception ex)
		{
			logger.LogError(ex, "Save failed.");
			return Results.Text("Save failed. See log for more details.", statusCode: 500);
		}
	}

	/// <summary>
	/// Restores progress of inspection result findings.
	/// </summary>
	/// <remarks>
	/// This API call restores inspection result finding progress that has previously been saved.
	/// Supports saving and restore progress within one Risk Finder instance.
	/// </remarks>
	/// <param name="id">Inspection result ID</param>
	/// <param name="logger">Logging service</param>
	/// <param name="cache">Result cache</param>
	/// <param name="storage">Result storage</param>
	/// <returns>Success message, finding statuses and inspection notes</returns>
	public static IResult RestoreProgress(Guid id, ILogger<ProgressEndpoints> logger, ResultCache cache, ResultStorage storage)
	{
		if (id == Guid.Empty)
		{
			logger.LogWarning("No inspection result given.");
			return Results.BadRequest("No inspection result given.");
		}

		if (!cache.GetResult(id, out InspectionCacheEntry entry))
		{
			logger.LogWarning("Inspection result not found.");
			return Results.Text("Inspection result not found. Please refresh the inspection.", statusCode: 500);
		}

		string? file = entry.Result.Workbook.FilePath;
		logger.LogInformation("Restoring progress of file '{File}' and result '{Guid}'", Path.GetFileName(file), entry.Guid);

		string resultPath = storage.GetResultPath(file!);
		logger.LogInformation("> File: {ResultPath}", resultPath);

		try
		{
			storage.RestoreResult(resultPath, entry.Result!, out var findingStatuses, out var findingNotes, out var inspectionNotes);

			// Singular or plural follows the counts, and notes are finding notes plus inspection
			// notes. E.g. 1 status, 2 finding notes and 1 inspection note give "Restored 1 status
			// and 3 notes."
			RestoreResponse response = new()
			{
				Message = $"Restore successful. Restored {findingStatuses.Count} {(findingStatuses.Count == 1 ? "status" : "statuses")} and {findingNotes.Count + inspectionNotes.Count} {(findingNotes.Count + inspectionNotes.Count == 1 ? "note" : "notes")}.",
				FindingStatuses = findingStatuses,
				FindingNotes = findingNotes,
				InspectionNotes = inspectionNotes,
			};

			logger.LogInformation("Restore successful. Restored {FindingStatusCount} finding statuses, {FindingNoteCount} finding notes and {InspectionNoteCount} inspection notes.",
				response.FindingStatuses.Count, response.FindingNotes.Count, response.InspectionNotes.Count);

			return Results.Ok(response);
		}
		catch (Exception ex)
		{
			logger.LogError(ex, "Restore failed.");
			return Results.Text("Restore failed. See log for more details.", statusCode: 500);
		}
	}

	/// <summary>
	/// Imports progress of inspection result findings.
	/// </summary>
	/// <remarks>
	/// This API call imports inspection result finding progress from a XLSX export file.
	/// </remarks>
	/// <param name="id">Inspection result ID</param>
	/// <param name="file">File name to import from</param>
	/// <param name="logger">Logging service</param>
	/// <param name="cache">Result cache</param>
	/// <returns>Success message, finding statuses, finding notes and inspection notes</returns>
	public static IResult ImportProgress(Guid id, [FromQuery] string? file, ILogger<ProgressEndpoints> logger, ResultCache cache)
	{
		// The file is checked before the id, so a request missing both reports the missing file.
		if (string.IsNullOrEmpty(file))
		{
			logger.LogWarning("No file given to import.");
			return Results.BadRequest("No file given to import.");
		}

		if (id == Guid.Empty)
		{
			logger.LogWarning("No inspection result given.");
			return Results.BadRequest("No inspection result given.");
		}

		if (!cache.GetResult(id, out InspectionCacheEntry entry))
		{
			logger.LogWarning("Inspection result not found.");
			return Results.Text("Inspection result not found. Please refresh the inspection.", statusCode: 500);
		}

		logger.LogInformation("Importing progress of file '{File}' and result '{Guid}'", Path.GetFileName(file), entry.Guid);

		try
		{
			logger.LogDebug("Reading file '{File}'..", Path.GetFileName(file));
			// Reads the workbook at the path the client gave, not the stored progress file.
			var workbook = ExcelReader.LoadFile(file);
			logger.LogDebug("Reading file '{File}' finished.", Path.GetFileName(file));

			var importer = new ExcelExportImporter(entry, workbook);
			var response = importer.Import();

			logger.LogInformation("Import successful. Restored {FindingStatusCount} finding statuses, {FindingNoteCount} finding notes and {InspectionNoteCount} inspection notes.",
				response.FindingStatuses.Count, response.FindingNotes.Count, response.InspectionNotes.Count);

			return Results.Ok(response);
		}
		catch (ImportException ex)
		{
			// ImportException messages go back to the client unchanged with status 500; any other
			// exception gets a generic message.
			logger.LogError(ex, ex.Message);
			return Results.Text(ex.Message, statusCode: 500);
		}
		catch (Exception ex)
		{
			logger.LogError(ex, "Import failed.");
			return Results.Text("Import failed. See log for more details.", statusCode: 500);
		}
	}

	/// <summary>
	/// Deletes progress of inspection result findings.
	/// </summary>
	/// <param name="id">Inspection result ID</param>
	/// <param name="logger">Logging service</param>
	/// <param name="cache">Result cache</param>
	/// <param name="storage">Result storage</param>
	/// <returns>Success</returns>
	public static IResult DeleteProgress(Guid id, ILogger<ProgressEndpoints> logger, ResultCache cache, ResultStorage storage)
	{
		if (id == Guid.Empty)
		{
			logger.LogWarning("No inspection result given.");
			return Results.BadRequest("No inspection result given.");
		}

		if (!cache.GetResult(id, out InspectionCacheEntry entry))
		{
			logger.LogWarning("Inspection result not found.");
			return Results.Text("Inspection result not found. Please refresh the inspection.", statusCode: 500);
		}

		string? file = entry.Result.Workbook.FilePath;
		logger.LogInformation("Deleting progress of file '{File}' and result '{Guid}'", Path.GetFileName(file), entry.Guid);

		string resultPath = storage.GetResultPath(file!);
		logger.LogInformation("> File: {ResultPath}", resultPath);

		try
		{
			// Uses the same workbook-derived path as save and restore, so it removes what any
			// result of the same file saved.
			storage.DeleteResult(resultPath);
			logger.LogInformation("Delete successful.");

			return Results.Ok();
		}
		catch (Exception ex)
		{
			logger.LogError(ex, "Delete failed.");
			return Results.Text("Delete failed. See log for more details.", statusCode: 500);
		}
	}
}
