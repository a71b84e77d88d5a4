/*
 * Static helpers that report the running assembly's version and folder, the OS description, a
 * licensing file path under that folder, and the bound "Licensing" configuration section. The
 * directory and license-path methods both build on GetInstallationLocation.
 */
using Microsoft.Extensions.Configuration;
using BellaTro.Tools.Licensing;
using System.Reflection;
using System.Runtime.InteropServices;

namespace BellaTro.Explore.API.Helpers
{
    public class ApplicationHelper
    {
        /// <summary>
        /// Returns the application version
        /// </summary>
        public static string GetApplicationVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version?.ToString(3)!;
        }

        public static string GetInstallationLocation()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!;
        }

        /// <summary>
        /// Returns the installation directory. If running from /bin, it will return the parent directory.
        /// </summary>
        public static string GetInstallationDirectory()
        {
            string installationLocation = GetInstallationLocation();

            // Only a trailing backslash "\bin" is stripped, so C:\App\bin becomes C:\App, while a
            // path ending in "/bin" is returned unchanged.
            if (installationLocation != null && installationLocation.EndsWith("\\bin"))
                installationLocation = installationLocation.Remove(installationLocation.Length - "\\bin".Length);

            return installationLocation!;
        }

        public static string GetOsDescription()
        {
            return RuntimeInformation.OSDescription;
        }

        public static string GetLicenseSettingsPath()
        {
            return Path.Combine(GetInstallationLocation(), "Licensing\\BellaTro Explore.lw.xml");
        }

        public static LicenseConfiguration GetLicenseConfiguration(IConfiguration config)
        {
            return config.GetSection("Licensing").Get<LicenseConfiguration>()!;
        }
    }
}
