/*
 * Builds the ASP.NET Core JSON options for the API: camel-case names, skipped comments,
 * case-insensitive reading, indented output, omitted nulls and relaxed escaping, with type
 * metadata from the source-generated context and a set of custom converters.
 */
using Microsoft.AspNetCore.Http.Json;
using BellaTro.RiskFinder.API.Converters;
using BellaTro.RiskFinder.API.Json;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Model;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BellaTro.RiskFinder.API
{
    public static class RiskFinderJsonOptionsFactory
    {
        public static JsonOptions Create()
        {
            var options = new JsonOptions();
            options.SerializerOptions.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
            options.SerializerOptions.ReadCommentHandling = JsonCommentHandling.Skip;
            options.SerializerOptions.PropertyNameCaseInsensitive = true;
            options.SerializerOptions.WriteIndented = true;
            options.SerializerOptions.NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals;
            options.SerializerOptions.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
            options.SerializerOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            // Type metadata comes from a separate context instance with its own options; types not
            // listed on SourceGenerationContext cannot be resolved through these options.
            options.SerializerOptions.TypeInfoResolver = new SourceGenerationContext(new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                WriteIndented = true
            });
            // When converters are searched, the first one in this list that can handle a type is
            // used.
            options.SerializerOptions.Converters.Add(new FoldingConverter());
            options.SerializerOptions.Converters.Add(new CellReferenceJsonConverter());
            // Enums are written and read as their names rather than numbers.
            options.SerializerOptions.Converters.Add(new JsonStringEnumConverter());
            options.SerializerOptions.Converters.Add(new MaybeNullJsonConverter<RequestProject>());
            options.SerializerOptions.Converters.Add(new MaybeNullJsonConverter<CellReference>());
            return options;
        }
    }
}
