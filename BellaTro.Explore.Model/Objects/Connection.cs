/*
 * Describes one data connection: its refresh settings, connection and command text, and
 * authentication details. The linked ExternalSource is JsonIgnore, so serialized output carries no
 * link from a connection to its source. BackgroundRefresh is nullable, so it can stay unset,
 * distinct from false.
 */
using System.Text.Json.Serialization;

namespace BellaTro.Explore.Model.Objects;

public class Connection : IExcelObject
{
    public string Id { get; set; } = null!;
    public string? Name { get; set; }
    public string? ConnectionType { get; set; }

    public string? Description { get; set; }
    public bool? BackgroundRefresh { get; set; }
    public string? RefreshInterval { get; set; }
    public bool RefreshOnLoad { get; set; }

    public string? ConnectionFile { get; set; }
    public string? ConnectionString { get; set; }
    public string? CommandType { get; set; }
    public string? CommandText { get; set; }
    public string? AuthenticationMethod { get; set; }
    public string? AuthenticationInfo { get; set; }

    [JsonIgnore]
    public ExternalSource? ExternalSource { get; set; }

    public bool IsHidden { get; set; }
}
