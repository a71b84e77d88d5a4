/*
 * Handles the startup GET, which logs version, install directory and OS, checks that licensing can
 * start, then validates the license and reports the outcome. A licensing setup failure stops with
 * 500, but an invalid license does not: the response still goes out, just without categories and
 * inspections. Saved results are listed as file path to save date, and a read failure aborts with
 * 500. Analytics and server validation run on a task the response does not wait for.
 */
using BellaTro.RiskFinder.API.Helpers;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Inspections;
using BellaTro.RiskFinder.Model.Inspections;
using BellaTro.RiskFinder.Model;
using BellaTro.Tools.Licensing;

namespace BellaTro.RiskFinder.API.Endpoints;

/// <summary>
/// Initialize application.
/// </summary>
public class InitializeEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapGet("/api/initialize", Initialize);
    }


    public static IResult Initialize(ILogger<InitializeEndpoint> logger, LicenseHelper licenseHelper, ResultStorage storage)
    {
        // Log version and installation folder.
        logger.LogInformation("=== BellaTro Risk Finder {ApplicationVersion} ===", ApplicationHelper.GetApplicationVersion());
        logger.LogInformation("Installation directory: {InstallationDirectory}", ApplicationHelper.GetInstallationDirectory());
        // Runs before any other license call, so GetComputerId and ValidateLicense below only run
        // once licensing has initialized.
        if (!licenseHelper.IsValid(out var ex))
        {
            logger.LogWarning(ex, "Error initializing licensing.");
            return Results.Text(ex.Message, statusCode: 500);
        }

        // Log computer ID.
        logger.LogInformation("OS version: {OsDescription}. Computer ID: {ComputerId}", ApplicationHelper.GetOsDescription(), licenseHelper.GetComputerId());

        // Validate license.
        var licenseValid = licenseHelper.ValidateLicense(out var licenseMessage);
        logger.LogInformation("License is {LicenseValid}. {LicenseMessage}", licenseValid ? "valid" : "not valid", licenseMessage);

        // Prepare response.
        var response = new InitializeResponse
        {
            ApiVersion = ApplicationHelper.GetApplicationVersion(),
            LicenseValid = licenseValid,
            LicenseMessage = licenseMessage
        };

        // Add categories and inspections if valid.
        if (licenseValid)
        {
            response.Categories = InspectionInfo.Categories;
            response.Inspections = InspectionInfo.Inspections.Values.ToList();
        }

        // Add saved files.
        try
        {
            // ToDictionary throws on a duplicate file path, which the catch turns into the same
            // 500 as a storage read error.
            response.SavedFiles = storage.GetAllResults().ToDictionary(x => x.FilePath, x => x.SaveDate);
        }
        catch (Exception ex2)
        {
            logger.LogError(ex2, "Unable to read saved files." + (ex2.Data.Contains("ErrorMessage") ? " " + ex2.Data["ErrorMessage"] : ""));
            return Results.Text("Unable to read saved files. See log for more details.", statusCode: StatusCodes.Status500InternalServerError);
        }

        // Update analytics on a background thread, independent of the response model.
        Task.Run(() =>
        {
            // Update analytics
            licenseHelper.TryUpdateAnalytics();

            // Try to validate license on the server
            licenseHelper.TryValidateOnServer();
        });

        return Results.Ok(response);
    }
}
