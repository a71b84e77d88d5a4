/*
 * Handles GET /api/initialize by logging the version, installation directory and OS, and answers
 * 500 if licensing cannot start. Otherwise it reports the API version and license status, and an
 * invalid license still gives 200. It then starts analytics and server-side license checks in the
 * background without waiting for them.
 */
using BellaTro.SourceInspector.API.Helpers;
using BellaTro.SourceInspector.API.Models;
using BellaTro.Tools.Licensing;

namespace BellaTro.SourceInspector.API.Endpoints;

public class InitializeEndpoint
{
    public static void Create(WebApplication app)
    {
        app.MapGet("/api/initialize", Initialize);
    }

    public static IResult Initialize(
        ILogger<InitializeEndpoint> logger,
        LicenseHelper licenseHelper)
    {
        logger.LogInformation("=== BellaTro Source Inspector {ApplicationVersion} ===", ApplicationHelper.GetApplicationVersion());
        logger.LogInformation("Installation directory: {InstallationDirectory}", ApplicationHelper.GetInstallationDirectory());

        if (!licenseHelper.IsValid(out var exception))
        {
            logger.LogWarning(exception, "Error initializing licensing.");

            return Results.Text(exception.Message, statusCode: StatusCodes.Status500InternalServerError);
        }

        logger.LogInformation("OS version: {OsDescription}. Computer ID: {ComputerId}", ApplicationHelper.GetOsDescription(), licenseHelper.GetComputerId());

        // Unlike the other endpoints, a failed license check does not end the request here; it
        // only sets LicenseValid and the message.
        var licenseStatus = licenseHelper.ValidateLicense(out var message);
        logger.LogInformation("License is {LicenseValid}. {LicenseMessage}", licenseStatus ? "valid" : "not valid", message);

        var response = new InitializeResponse
        {
            ApiVersion = ApplicationHelper.GetApplicationVersion(),
            LicenseValid = licenseStatus,
            LicenseMessage = message
        };

        // This is fire-and-forget, so the response is not held up by these calls and their outcome
        // or exceptions are not observed here.
        Task.Run(() =>
        {
            licenseHelper.TryUpdateAnalytics();
            licenseHelper.TryValidateOnServer();
        });

        return Results.Ok(response);
    }
}
