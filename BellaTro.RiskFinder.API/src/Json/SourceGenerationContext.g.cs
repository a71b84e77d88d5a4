#nullable enable annotations
#nullable disable warnings

// Suppress warnings about [Obsolete] member usage in generated code.
#pragma warning disable CS0612, CS0618

namespace BellaTro.RiskFinder.API.Json
{
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.API.Models.InitializeResponse))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.Model.InspectionResult))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.API.Models.ExportRequest))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.API.Models.ExportResponse))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.API.Models.AiExportRequest))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.API.Models.AiExportResponse))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.API.Models.RestoreRequest))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.API.Models.RestoreResponse))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.API.Models.SaveRequest))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.API.Models.SaveResponse))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.RiskFinder.Model.SavedResult))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "8.0.14.42015")]
    public partial class SourceGenerationContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Model.Findings.ExcelLinkType> _ExcelLinkType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Model.Findings.FindingLevel> _FindingLevel;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Model.Findings.FindingType> _FindingType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Model.Findings.PromptItemsFormat> _PromptItemsFormat;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Model.SavedResult> _SavedResult;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>> _DictionaryInt32PromptSuggestion;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, string>> _DictionaryInt32String;

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> Create_Boolean(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> jsonTypeInfo))
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<bool>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.BooleanConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Analysis.Model.VbaModule> Create_VbaModule(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.RiskFinder.Analysis.Model.VbaModule>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Analysis.Model.VbaModule> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.RiskFinder.Analysis.Model.VbaModule>
                {
                    ObjectCreator = static () => new global::BellaTro.RiskFinder.Analysis.Model.VbaModule(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => VbaModulePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = VbaModuleSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] VbaModulePropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[5];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Analysis.Model.VbaModule),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).Name,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Analysis.Model.VbaModule),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).Type,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).Type = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Analysis.Model.VbaModule),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).Code,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).Code = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Code",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Analysis.Model.VbaModule),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).LineCount,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).LineCount = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LineCount",
                JsonPropertyName = null
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Analysis.Model.VbaModule),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).Worksheet,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Analysis.Model.VbaModule)obj).Worksheet = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Worksheet",
                JsonPropertyName = null
            };

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            return properties;
        }

        private void VbaModuleSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.RiskFinder.Analysis.Model.VbaModule? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Name, value.Name);
            writer.WritePropertyName(PropName_Type);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Type, VbaModuleType);
            writer.WriteString(PropName_Code, value.Code);
            writer.WriteNumber(PropName_LineCount, value.LineCount);
            writer.WriteString(PropName_Worksheet, value.Worksheet);
            writer.WriteEndObject();
        }

        /// <summary>
        /// The associated <see cref="global::System.Text.Json.Serialization.Metadata.JsonTypeInfo{T}" />.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType> VbaModuleType
        {
            get => _VbaModuleType ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType>)Options.GetTypeInfo(typeof(global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType));
        }
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType> _VbaModuleType;

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType> Create_VbaModuleType(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType> jsonTypeInfo))
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::BellaTro.RiskFinder.Analysis.Model.VbaModuleType>(options));
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.API.Models.AiExportRequest> Create_AiExportRequest(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.RiskFinder.API.Models.AiExportRequest>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.API.Models.AiExportRequest> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.RiskFinder.API.Models.AiExportRequest>
                {
                    ObjectCreator = static () => new global::BellaTro.RiskFinder.API.Models.AiExportRequest(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AiExportRequestPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = AiExportRequestSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] AiExportRequestPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.API.Models.AiExportRequest),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.API.Models.AiExportRequest)obj).Prompt,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.API.Models.AiExportRequest)obj).Prompt = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Prompt",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.Dictionary<string, string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.API.Models.AiExportRequest),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.API.Models.AiExportRequest)obj).FindingStatuses,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.API.Models.AiExportRequest)obj).FindingStatuses = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FindingStatuses",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.Dictionary<string, string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.API.Models.AiExportRequest),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.API.Models.AiExportRequest)obj).FindingNotes,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.API.Models.AiExportRequest)obj).FindingNotes = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FindingNotes",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.Dictionary<string, string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.API.Models.AiExportRequest),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.API.Models.AiExportRequest)obj).InspectionNotes,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.API.Models.AiExportRequest)obj).InspectionNotes = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "InspectionNotes",
                JsonPropertyName = null
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            return properties;
        }

        private void AiExportRequestSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.RiskFinder.API.Models.AiExportRequest? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Prompt, value.Prompt);
            writer.WritePropertyName(PropName_FindingStatuses);
            DictionaryStringStringSerializeHandler(writer, value.FindingStatuses);
            writer.WritePropertyName(PropName_FindingNotes);
            DictionaryStringStringSerializeHandler(writer, value.FindingNotes);
            writer.WritePropertyName(PropName_InspectionNotes);
            DictionaryStringStringSerializeHandler(writer, value.InspectionNotes);
            writer.WriteEndObject();
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.API.Models.AiExportResponse> Create_AiExportResponse(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.RiskFinder.API.Models.AiExportResponse>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.API.Models.AiExportResponse> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.RiskFinder.API.Models.AiExportResponse>
                {
                    ObjectCreator = static () => new global::BellaTro.RiskFinder.API.Models.AiExportResponse(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AiExportResponsePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = AiExportResponseSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] AiExportResponsePropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.API.Models.AiExportResponse),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.API.Models.AiExportResponse)obj).ExportPath,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.API.Models.AiExportResponse)obj).ExportPath = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ExportPath",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.API.Models.AiExportResponse),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.API.Models.AiExportResponse)obj).PromptPath,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.API.Models.AiExportResponse)obj).PromptPath = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PromptPath",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            return properties;
        }

        private void AiExportResponseSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.RiskFinder.API.Models.AiExportResponse? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_ExportPath, value.ExportPath);
            writer.WriteString(PropName_PromptPath, value.PromptPath);
            writer.WriteEndObject();
        }
    }
}
