/*
 * Supplies static runtime information: the executing assembly's version and directory, the OS
 * description, the license settings file path and the bound licensing configuration section. The
 * installation root is derived from the assembly's directory by removing a trailing "\bin"
 * segment.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Configuration;
using BellaTro.Tools.Licensing;

namespace BellaTro.RiskFinder.API.Helpers
{
    public class ApplicationHelper
    {
        public static string GetApplicationVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version?.ToString(3);
        }

        /// <summary>
        /// Returns the directory containing the Risk Finder executable.
        /// </summary>
        public static string GetInstallationLocation()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Returns the path to the Risk Finder installation root (one level up from bin folder).
        /// </summary>
        public static string GetInstallationDirectory()
        {
            var path = GetInstallationLocation();
            // Example: "C:\Apps\RF\bin" becomes "C:\Apps\RF". The match is case-sensitive and
            // expects a backslash, so "\Bin" or "/bin" is left unchanged.
            if (path != null && path.EndsWith("\\bin"))
            {
                path = path.Remove(path.Length - "\\bin".Length);
            }
            return path;
        }

        public static string GetOsDescription()
        {
            return RuntimeInformation.OSDescription;
        }
        
        public static string GetLicenseSettingsPath()
        {
            // Resolved against the assembly directory, not the root that GetInstallationDirectory
            // returns.
            return Path.Combine(GetInstallationLocation(), "Licensing\\BellaTro Risk Finder.lw.xml");
        }

        public static LicenseConfiguration GetLicenseConfiguration(IConfiguration configuration)
        {
            // Load licensing config
            var licenseSection = configuration.GetSection("Licensing");
            // Binds the "Licensing" section onto a new LicenseConfiguration, or yields null when
            // the section is absent.
            return licenseSection.Get<LicenseConfiguration>();
        }
    }
}
