using System.Text.Json.Serialization;

namespace BellaTro.Explore.API.Json
{
    public partial class SourceGenerationContext : JsonSerializerContext
    {
    }
}
