using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using BellaTro.Explore.API.Models;
using BellaTro.Explore.Model;
using BellaTro.Explore.Model.Formula;
using BellaTro.Explore.Model.Objects;
namespace BellaTro.Explore.API.Json
{
    [JsonSourceGenerationOptions(WriteIndented = false)]
    [
        JsonSerializable(typeof(InitializeResponse)),
        JsonSerializable(typeof(AnalysisResult)),
        JsonSerializable(typeof(ExportRequest)),
        JsonSerializable(typeof(ExportResponse)),
        JsonSerializable(typeof(AiExportRequest)),
        JsonSerializable(typeof(AiExportResponse)),
    ]

    public partial class SourceGenerationContext : JsonSerializerContext
    {

    }


}
