/*
 * Describes an external website, identified by its URL string. The host, which also serves as the
 * display label, is derived from that URL.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class ExternalWebsite : IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.ExternalWebsite;

    public string DisplayName => HostName;

    public string HostName { get; }

    public string Url { get; }

    public ExternalWebsite(string url)
    {
        WorkbookId = -1;
        // The host is set only when the string parses as an absolute URI. Relative or malformed
        // input leaves HostName, and so DisplayName, null.
        HostName = Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ? uri.Host : null;
        Url = url;
    }

    /// <summary>
    /// Equality compares Url alone, and HostName is derived from Url, so also hashing HostName
    /// stays consistent with Equals.
    /// </summary>
    public override bool Equals(object obj) =>
        obj is ExternalWebsite that &&
        GetType() == that.GetType() &&
        WorkbookId == that.WorkbookId &&
        Type == that.Type &&
        Url == that.Url;

    public override int GetHashCode() =>
        HashCode.Combine(WorkbookId, Type, HostName, Url);

    public override string ToString() =>
        WorkbookId + " | " + DisplayName;
}
