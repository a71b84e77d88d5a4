using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Configuration;
using BellaTro.Tools.Licensing;

namespace BellaTro.SourceInspector.API.Helpers;

/// <summary>
/// Helper class for the application.
/// </summary>
public class ApplicationHelper
{
    /// <summary>
    /// Gets the version of the application.
    /// </summary>
    /// <returns>
    /// The version of the application.
    /// </returns>
    public static string GetApplicationVersion()
    {
        return Assembly.GetExecutingAssembly()
            .GetName()
            .Version
            ?.ToString(3);
    }

    /// <summary>
    /// Gets the installation directory (often bin) of the application.
    /// </summary>
    /// <returns>
    /// The installation directory of the application.
    /// </returns>
    public static string GetInstallationLocation()
    {
        // Can be null when the assembly location has no directory part, so callers must handle
        // null.
        return Path.GetDirectoryName(
            Assembly.GetExecutingAssembly().Location);
    }

    /// <summary>
    /// Gets the installation directory (one level up from the bin folder) of the application.
    /// </summary>
    /// <returns>
    /// The installation directory (one level up from the bin folder) of the application.
    /// </returns>
    public static string GetInstallationDirectory()
    {
        var dir = GetInstallationLocation();
        // The match is case-sensitive and backslash-only: "C:\App\bin" becomes "C:\App", while
        // "/app/bin" or "C:\App\Bin" is returned unchanged.
        if (dir != null &&
            dir.EndsWith(@"\bin"))
        {
            dir = dir.Remove(dir.Length - @"\bin".Length);
        }
        return dir;
    }

    /// <summary>
    /// Gets the description of the operating system on which the application is running.
    /// </summary>
    /// <returns>
    /// The description of the operating system.
    /// </returns>
    public static string GetOsDescription()
    {
        return RuntimeInformation.OSDescription;
    }

    /// <summary>
    /// Gets the path to a license file.
    /// </summary>
    /// <returns>
    /// The path to a license file.
    /// </returns>
    public static string GetLicenseSettingsPath()
    {
        // Resolved under the bin location, not under the trimmed installation directory.
        return Path.Combine(
            GetInstallationLocation(),
            @"Licensing\BellaTro Source Inspector.lw.xml");
    }

    /// <summary>
    /// Gets the license configuration from the application configuration settings.
    /// </summary>
    /// <param name="config">
    /// The application configuration.
    /// </param>
    /// <returns>
    /// The license configuration from the application configuration settings.
    /// </returns>
    public static LicenseConfiguration GetLicenseConfiguration(
        IConfiguration config)
    {
        // Null when the Licensing section is missing or empty.
        return config.GetSection("Licensing").Get<LicenseConfiguration>();
    }
}
