#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS8600
#pragma warning disable CS8601
#pragma warning disable CS8602
#pragma warning disable CS8603
#pragma warning disable CS8604
#pragma warning disable CS8610
#pragma warning disable CS8618
#pragma warning disable CS8631
#pragma warning disable CS8669
#nullable disable annotations

namespace BellaTro.Explore.API.Json
{
    using global::BellaTro.Explore.API.Models;
    using global::BellaTro.Explore.Model;
    using global::BellaTro.Explore.Model.Objects;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Converters;
    using global::System.Text.Json.Serialization.Metadata;

    public partial class SourceGenerationContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] WorkbookPropertiesPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[8];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookProperties),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Created,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Created = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Created",
                JsonPropertyName = null,
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookProperties),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).CreatedBy,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).CreatedBy = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CreatedBy",
                JsonPropertyName = null,
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookProperties),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).LastModified,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).LastModified = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LastModified",
                JsonPropertyName = null,
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookProperties),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).LastModifiedBy,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).LastModifiedBy = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LastModifiedBy",
                JsonPropertyName = null,
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookProperties),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Title,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Title = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Title",
                JsonPropertyName = null,
            };

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookProperties),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Category,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Category = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Category",
                JsonPropertyName = null,
            };

            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookProperties),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Company,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Company = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Company",
                JsonPropertyName = null,
            };

            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookProperties),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Keywords,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookProperties)obj).Keywords = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Keywords",
                JsonPropertyName = null,
            };

            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

            return properties;
        }


        private void WorkbookPropertiesSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.WorkbookProperties? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Created, value.Created);
            writer.WriteString(PropName_CreatedBy, value.CreatedBy);
            writer.WriteString(PropName_LastModified, value.LastModified);
            writer.WriteString(PropName_LastModifiedBy, value.LastModifiedBy);
            writer.WriteString(PropName_Title, value.Title);
            writer.WriteString(PropName_Category, value.Category);
            writer.WriteString(PropName_Company, value.Company);
            writer.WriteString(PropName_Keywords, value.Keywords);
            writer.WriteEndObject();
        }

        private JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo> Create_WorkbookVbaInfo(JsonSerializerOptions options)
        {

            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo>(options, out JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo> objectInfo))
            {
                var objectInfoValues = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo>
                {
                    ObjectCreator = () => new global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => WorkbookVbaInfoPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = WorkbookVbaInfoSerializeHandler
                };

                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfoValues);
                objectInfo.NumberHandling = default;
            }
            objectInfo.OriginatingResolver = this;
            return objectInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] WorkbookVbaInfoPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo)obj).IsProtected,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo)obj).IsProtected = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "IsProtected",
                JsonPropertyName = null,
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo)obj).TotalLineCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo)obj).TotalLineCount = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TotalLineCount",
                JsonPropertyName = null,
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo)obj).ModuleCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo)obj).ModuleCount = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ModuleCount",
                JsonPropertyName = null,
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            return properties;
        }


        private void WorkbookVbaInfoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteBoolean(PropName_IsProtected, value.IsProtected);
            writer.WriteNumber(PropName_TotalLineCount, value.TotalLineCount);
            writer.WriteNumber(PropName_ModuleCount, value.ModuleCount);
            writer.WriteEndObject();
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Worksheet> Worksheet
        {
            get => _Worksheet ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Worksheet>)Options.GetTypeInfo(typeof(global::BellaTro.Explore.Model.Objects.Worksheet));
        }

        private JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Worksheet> Create_Worksheet(JsonSerializerOptions options)
        {

            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.Worksheet>(options, out JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Worksheet> objectInfo))
            {
                var objectInfoValues = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.Worksheet>
                {
                    ObjectCreator = () => new global::BellaTro.Explore.Model.Objects.Worksheet(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => WorksheetPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfoValues);
                objectInfo.NumberHandling = default;
            }
            objectInfo.OriginatingResolver = this;
            return objectInfo;
        }
    }
}
#pragma warning restore CS0162
#pragma warning restore CS0219
#pragma warning restore CS8600
#pragma warning restore CS8601
#pragma warning restore CS8602
#pragma warning restore CS8603
#pragma warning restore CS8604
#pragma warning restore CS8610
#pragma warning restore CS8618
#pragma warning restore CS8631
#pragma warning restore CS8669
