namespace BellaTro.RiskFinder.API.Json
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    [JsonSerializable(typeof(global::BellaTro.RiskFinder.API.Models.InitializeResponse))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.Model.InspectionResult))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.API.Models.ExportRequest))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.API.Models.ExportResponse))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.API.Models.AiExportRequest))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.API.Models.AiExportResponse))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.API.Models.RestoreRequest))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.API.Models.RestoreResponse))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.API.Models.SaveRequest))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.API.Models.SaveResponse))]
    [JsonSerializable(typeof(global::BellaTro.RiskFinder.Model.SavedResult))]
    public partial class SourceGenerationContext : JsonSerializerContext
    {
    }
}
