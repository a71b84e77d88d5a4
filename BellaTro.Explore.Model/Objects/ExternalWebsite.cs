/*
 * A web source built from a URL. HostName is the URL's host when the URL parses as an absolute
 * URI, and null otherwise. Equality compares only type and Url and ignores Id.
 */
namespace BellaTro.Explore.Model.Objects;

public class ExternalWebsite(string url) : ExternalSource
{
    public override ExternalSourceType Type => ExternalSourceType.Web;

    public string? HostName { get; } = Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Host : null;
    public string Url { get; } = url;

    public override bool Equals(object? obj)
    {
        return obj is ExternalWebsite other
               && GetType() == other.GetType()
               && Type == other.Type
               && Url == other.Url;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Type, HostName, Url);
    }
}
