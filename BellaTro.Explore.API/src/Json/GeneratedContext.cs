using BellaTro.Explore.API.Models;
using BellaTro.Explore.Model;
using System.Text.Json.Serialization;

namespace BellaTro.Explore.API.Json;

[JsonSerializable(typeof(InitializeResponse))]
[JsonSerializable(typeof(AnalysisResult))]
[JsonSerializable(typeof(ExportRequest))]
[JsonSerializable(typeof(ExportResponse))]
[JsonSerializable(typeof(AiExportRequest))]
[JsonSerializable(typeof(AiExportResponse))]
public partial class SourceGenerationContext : JsonSerializerContext;
