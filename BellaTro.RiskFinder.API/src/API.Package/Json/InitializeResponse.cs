using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Model;
using System.Text.Json.Serialization;

namespace BellaTro.RiskFinder.API.Json;

[JsonSerializable(typeof(InitializeResponse))]
[JsonSerializable(typeof(InspectionResult))]
[JsonSerializable(typeof(ExportRequest))]
[JsonSerializable(typeof(ExportResponse))]
[JsonSerializable(typeof(AiExportRequest))]
[JsonSerializable(typeof(AiExportResponse))]
[JsonSerializable(typeof(RestoreRequest))]
[JsonSerializable(typeof(RestoreResponse))]
[JsonSerializable(typeof(SaveRequest))]
[JsonSerializable(typeof(SaveResponse))]
[JsonSerializable(typeof(SavedResult))]
public partial class SourceGenerationContext : JsonSerializerContext;
