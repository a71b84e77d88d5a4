/*
 * Handles a GET route that logs the version, installation directory, OS and computer ID, then
 * reports the API version and license status. An invalid license is not an error here: the
 * response is 200 with LicenseValid false and the message. Only a licensing initialization failure
 * gives 500. Analytics and server validation run in the background after the response is built.
 */
using System.Diagnostics.CodeAnalysis;
using BellaTro.Explore.API.Helpers;
using BellaTro.Explore.API.Models;
using BellaTro.Tools.Licensing;

namespace BellaTro.Explore.API.Endpoints;

public class InitializeEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapGet("/api/initialize", Initialize);
    }

    public static IResult Initialize(ILogger<InitializeEndpoint> logger, LicenseHelper licenseHelper)
    {
        logger.LogInformation("=== BellaTro Explore {ApplicationVersion} ===",
            ApplicationHelper.GetApplicationVersion());
        logger.LogInformation("Installation directory: {InstallationDirectory}",
            ApplicationHelper.GetInstallationDirectory());

        // This runs before GetComputerId and ValidateLicense, so those calls are reached only once
        // licensing has initialized.
        if (!licenseHelper.IsValid(out var exception))
        {
            logger.LogWarning(exception, "Error initializing licensing.");
            return Results.Text(exception.Message, null, null, 500);
        }

        logger.LogInformation("OS version: {OsDescription}. Computer ID: {ComputerId}",
            ApplicationHelper.GetOsDescription(), licenseHelper.GetComputerId());

        var licenseValid = licenseHelper.ValidateLicense(out var licenseMessage);
        logger.LogInformation("License is {LicenseValid}. {LicenseMessage}", licenseValid ? "valid" : "not valid",
            licenseMessage);

        // Construct response.
        var initializeResponse = new InitializeResponse
        {
            ApiVersion = ApplicationHelper.GetApplicationVersion(),
            LicenseValid = licenseValid,
            LicenseMessage = licenseMessage
        };

        // Perform background tasks.
        Task.Run(() =>
        {
            // The task is not awaited, so the response returns without waiting, and any exception
            // from these calls does not reach this request.
            licenseHelper.TryUpdateAnalytics();
            licenseHelper.TryValidateOnServer();
        });

        return Results.Ok(initializeResponse);
    }
}
