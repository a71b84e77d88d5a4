// Stand-in for BellaTro.Tools.Licensing (the maker's licence client, not to be had here): the target the
// "Licensing" settings section binds to (ApplicationHelper.GetLicenseConfiguration). The services read none of
// its members, so it only needs to bind.
namespace BellaTro.Tools.Licensing
{
    public class LicenseConfiguration
    {
    }
}
