// Stand-in for BellaTro.Tools.Licensing (the maker's licence client, not to be had here). The licence check stays in
// force: ValidateLicense always refuses, whatever the settings, date or machine. Licensing itself initialises
// (IsValid), the computer id is computed from this machine, and the two server calls reach no server.
using System.Security.Cryptography;
using System.Text;

namespace BellaTro.Tools.Licensing
{
    public class LicenseHelper
    {
        private const string NotValidMessage = "No valid license: this build's licensing stand-in cannot validate a license.";

        /// <summary>
        /// Takes the services' license settings file (ApplicationHelper.GetLicenseSettingsPath) and the bound
        /// "Licensing" section; the stand-in has no license to read from either.
        /// </summary>
        public LicenseHelper(string? settingsPath = null, LicenseConfiguration? configuration = null)
        {
        }

        /// <summary>
        /// Tells whether licensing could be initialised; the stand-in always initialises.
        /// </summary>
        public bool IsValid(out Exception? exception)
        {
            exception = null;
            return true;
        }

        /// <summary>
        /// Validates the license. The stand-in has no license to validate and always refuses.
        /// </summary>
        public bool ValidateLicense(out string message)
        {
            message = NotValidMessage;
            return false;
        }

        /// <summary>
        /// An id of this computer: a hash of its machine name and, where the system has one, its machine id.
        /// </summary>
        public string GetComputerId()
        {
            var source = Environment.MachineName;
            foreach (var path in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
            {
                if (File.Exists(path))
                {
                    source += "|" + File.ReadAllText(path).Trim();
                    break;
                }
            }

            var hash = SHA256.HashData(Encoding.UTF8.GetBytes(source));
            var hex = Convert.ToHexString(hash, 0, 10);
            return string.Join("-", Enumerable.Range(0, 5).Select(i => hex.Substring(i * 4, 4)));
        }

        /// <summary>
        /// Reaches no server here: does nothing.
        /// </summary>
        public void TryUpdateAnalytics()
        {
        }

        /// <summary>
        /// Reaches no server here: does nothing.
        /// </summary>
        public void TryValidateOnServer()
        {
        }
    }
}
