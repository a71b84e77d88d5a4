using System.Text.Json.Serialization;
using BellaTro.SourceInspector.Model;
using BellaTro.SourceInspector.Model.Objects;
using BellaTro.SourceInspector.API.Models;

namespace BellaTro.SourceInspector.API.Json
{
    [JsonSerializable(typeof(InitializeResponse))]
    [JsonSerializable(typeof(PrepareResponse))]
    [JsonSerializable(typeof(ExportRequest))]
    [JsonSerializable(typeof(ExportResponse))]
    [JsonSerializable(typeof(SourceInspectionResult))]
    
    public partial class SourceGenerationContext : JsonSerializerContext
    {
        
    }
}
