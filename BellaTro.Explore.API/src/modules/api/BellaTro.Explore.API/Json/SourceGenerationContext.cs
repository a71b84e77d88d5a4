namespace BellaTro.Explore.API.Json
{
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::BellaTro.Explore.API.Models.InitializeResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::BellaTro.Explore.Model.AnalysisResult))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::BellaTro.Explore.API.Models.ExportRequest))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::BellaTro.Explore.API.Models.ExportResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::BellaTro.Explore.API.Models.AiExportRequest))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::BellaTro.Explore.API.Models.AiExportResponse))]
    public partial class SourceGenerationContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
