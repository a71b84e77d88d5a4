namespace BellaTro.Explore.API.Json
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "8.0.14.42015")]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.Explore.API.Models.InitializeResponse))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.Explore.Model.AnalysisResult))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.Explore.API.Models.ExportRequest))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.Explore.API.Models.ExportResponse))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.Explore.API.Models.AiExportRequest))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::BellaTro.Explore.API.Models.AiExportResponse))]
    public partial class SourceGenerationContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<bool>> _NullableBoolean;

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<bool>> NullableBoolean
        {
            get => _NullableBoolean ?? (_NullableBoolean = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<bool>>)Options.GetTypeInfo(typeof(global::System.Nullable<bool>)));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<bool>> Create_NullableBoolean(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Nullable<bool>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<bool>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.JsonConverter<global::System.Nullable<bool>> customConverter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<bool>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<bool>>(options, customConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> Create_Boolean(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> jsonTypeInfo))
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<bool>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.BooleanConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ChartType> _ChartType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.DataValidationRule> _DataValidationRule;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ExternalSourceType> _ExternalSourceType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ImageType> _ImageType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.QueryType> _QueryType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.VbaModuleType> _VbaModuleType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode> _WorkbookCalculationMode;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookFileType> _WorkbookFileType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Worksheet> _Worksheet;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<byte[]> Create_ByteArray(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<byte[]> jsonTypeInfo))
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<byte[]>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.ByteArrayConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<double> Create_Double(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<double> jsonTypeInfo))
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<double>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DoubleConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.AiExportRequest> Create_AiExportRequest(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.API.Models.AiExportRequest>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.AiExportRequest> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.API.Models.AiExportRequest> objectInfo = new()
                {
                    ObjectCreator = static () => new global::BellaTro.Explore.API.Models.AiExportRequest(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AiExportRequestPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = AiExportRequestSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.API.Models.AiExportRequest>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] AiExportRequestPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[1];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.API.Models.AiExportRequest),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.API.Models.AiExportRequest)obj).Prompt,
                Setter = static (obj, value) => ((global::BellaTro.Explore.API.Models.AiExportRequest)obj).Prompt = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Prompt",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);


            return properties;
        }

        private void AiExportRequestSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.API.Models.AiExportRequest? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Prompt, value.Prompt);
            writer.WriteEndObject();
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.AiExportResponse> Create_AiExportResponse(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.API.Models.AiExportResponse>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.AiExportResponse> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.API.Models.AiExportResponse> objectInfo = new()
                {
                    ObjectCreator = static () => new global::BellaTro.Explore.API.Models.AiExportResponse(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AiExportResponsePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = AiExportResponseSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.API.Models.AiExportResponse>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] AiExportResponsePropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.API.Models.AiExportResponse),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.API.Models.AiExportResponse)obj).ExportPath,
                Setter = static (obj, value) => ((global::BellaTro.Explore.API.Models.AiExportResponse)obj).ExportPath = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ExportPath",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.API.Models.AiExportResponse),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.API.Models.AiExportResponse)obj).PromptPath,
                Setter = static (obj, value) => ((global::BellaTro.Explore.API.Models.AiExportResponse)obj).PromptPath = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PromptPath",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.API.Models.AiExportResponse),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.API.Models.AiExportResponse)obj).VisualizationPath,
                Setter = static (obj, value) => ((global::BellaTro.Explore.API.Models.AiExportResponse)obj).VisualizationPath = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "VisualizationPath",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info2);


            return properties;
        }

        private void AiExportResponseSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.API.Models.AiExportResponse? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_ExportPath, value.ExportPath);
            writer.WriteString(PropName_PromptPath, value.PromptPath);
            writer.WriteString(PropName_VisualizationPath, value.VisualizationPath);
            writer.WriteEndObject();
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.ExportRequest> Create_ExportRequest(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.API.Models.ExportRequest>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.ExportRequest> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.API.Models.ExportRequest> objectInfo = new()
                {
                    ObjectCreator = static () => new global::BellaTro.Explore.API.Models.ExportRequest(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ExportRequestPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ExportRequestSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.API.Models.ExportRequest>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ExportRequestPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.API.Models.ExportRequest),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.API.Models.ExportRequest)obj).Destination,
                Setter = static (obj, value) => ((global::BellaTro.Explore.API.Models.ExportRequest)obj).Destination = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Destination",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.API.Models.ExportRequest),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.API.Models.ExportRequest)obj).FilterObjectType,
                Setter = static (obj, value) => ((global::BellaTro.Explore.API.Models.ExportRequest)obj).FilterObjectType = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "FilterObjectType",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.API.Models.ExportRequest),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.API.Models.ExportRequest)obj).FilterWorksheet,
                Setter = static (obj, value) => ((global::BellaTro.Explore.API.Models.ExportRequest)obj).FilterWorksheet = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "FilterWorksheet",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info2);


            return properties;
        }

        private void ExportRequestSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.API.Models.ExportRequest? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Destination, value.Destination);
            writer.WriteString(PropName_FilterObjectType, value.FilterObjectType);
            writer.WriteString(PropName_FilterWorksheet, value.FilterWorksheet);
            writer.WriteEndObject();
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.ExportResponse> Create_ExportResponse(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.API.Models.ExportResponse>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.ExportResponse> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.API.Models.ExportResponse> objectInfo = new()
                {
                    ObjectCreator = static () => new global::BellaTro.Explore.API.Models.ExportResponse(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ExportResponsePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ExportResponseSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.API.Models.ExportResponse>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ExportResponsePropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.API.Models.ExportResponse),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.API.Models.ExportResponse)obj).Message,
                Setter = static (obj, value) => ((global::BellaTro.Explore.API.Models.ExportResponse)obj).Message = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Message",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.API.Models.ExportResponse),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.API.Models.ExportResponse)obj).Path,
                Setter = static (obj, value) => ((global::BellaTro.Explore.API.Models.ExportResponse)obj).Path = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Path",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);


            return properties;
        }

        private void ExportResponseSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.API.Models.ExportResponse? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Message, value.Message);
            writer.WriteString(PropName_Path, value.Path);
            writer.WriteEndObject();
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.InitializeResponse> Create_InitializeResponse(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.API.Models.InitializeResponse>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.API.Models.InitializeResponse> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.API.Models.InitializeResponse> objectInfo = new()
                {
                    ObjectCreator = static () => new global::BellaTro.Explore.API.Models.InitializeResponse(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => InitializeResponsePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = InitializeResponseSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.API.Models.InitializeResponse>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
