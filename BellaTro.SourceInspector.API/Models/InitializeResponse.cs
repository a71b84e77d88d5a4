/*
 * Initialize reply: API version, license validity and license message.
 */
namespace BellaTro.SourceInspector.API.Models;

public class InitializeResponse
{
    public string ApiVersion { get; set; }

    public bool LicenseValid { get; set; }

    public string LicenseMessage { get; set; }
}
