using System.Text.Json;
using System.Text.Json.Serialization;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Model;

namespace BellaTro.RiskFinder.API.Json;

/// <summary>
/// Source generation context for Json serialization.
/// </summary>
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
public partial class SourceGenerationContext : JsonSerializerContext
{
}
