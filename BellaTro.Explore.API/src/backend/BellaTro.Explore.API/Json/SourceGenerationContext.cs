/*
 * Describes how the Workbook model and the types it holds map to and from JSON for
 * System.Text.Json. WorkbookPropInit supplies per-property getters and setters that the library
 * uses for general reads and writes. WorkbookSerializeHandler writes a Workbook straight to a
 * Utf8JsonWriter in one fixed order and hands nested objects to their own handlers. The two enum
 * metadata properties are cached on first read, and the Create_ methods build metadata for a type
 * unless a converter is found first. Every Create_ method stamps its result with this context as
 * the resolver that produced it.
 */
#nullable disable annotations // Unconstrained type parameters, dyanmically accessed methods and types will be referenced through a different generic context.
#pragma warning disable CS8669 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context. 
#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable IDE0060 // Remove unused parameter
namespace BellaTro.Explore.API.Json
{
    public partial class SourceGenerationContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds one JsonPropertyInfo per Workbook property, twelve in all, in the same order
        /// WorkbookSerializeHandler writes them. Each entry pairs a static getter and setter lambda
        /// with the property's CLR name, so the library can read and assign values through
        /// delegates instead of reflection.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] WorkbookPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The array length must equal the number of entries filled below; adding or removing a
            // Workbook property means changing this size and every later index together.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[12];
            // The generic argument is the property's CLR type (string here), which the library
            // uses to choose a converter, because Converter is left null.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // IsProperty, IsPublic and IsVirtual describe the member itself: a public,
                // non-virtual property, not a field.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).FileName,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).FileName = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FileName",
                JsonPropertyName = null
            };
            // Turns the value description into live metadata bound to these options, so options
            // settings such as naming policy apply to the property.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).FullPath,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).FullPath = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FullPath",
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            // FileSizeBytes is typed int, so the value must fit in a 32-bit signed range both when
            // read and when written.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).FileSizeBytes,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).FileSizeBytes = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FileSizeBytes",
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            // FileType is an enum; with no converter set here, its JSON form comes from the
            // WorkbookFileType metadata that Create_WorkbookFileType produces.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.WorkbookFileType>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).FileType,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).FileType = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FileType",
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            // LastWriteTime is a DateTime and is read and written as a JSON string, not as a
            // number.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).LastWriteTime,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).LastWriteTime = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastWriteTime",
                JsonPropertyName = null
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).HasVba,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).HasVba = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HasVba",
                JsonPropertyName = null
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).IsEncrypted,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).IsEncrypted = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEncrypted",
                JsonPropertyName = null
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).IsProtected,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).IsProtected = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsProtected",
                JsonPropertyName = null
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
            // CalculationMode is the second enum property and resolves through
            // Create_WorkbookCalculationMode in the same way as FileType.
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).CalculationMode,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).CalculationMode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CalculationMode",
                JsonPropertyName = null
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
            // Properties is a nested object whose own metadata comes from
            // Create_WorkbookProperties, which in turn uses WorkbookPropertiesPropInit.
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.WorkbookProperties>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).Properties,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).Properties = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Properties",
                JsonPropertyName = null
            };
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);
            // CellInfo is another nested object, declared with a type of the same name as the
            // property.
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.CellInfo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).CellInfo,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).CellInfo = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CellInfo",
                JsonPropertyName = null
            };
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);
            // VbaInfo is the last entry, index 11, which matches the array length of 12 set above.
            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.WorkbookVbaInfo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Workbook),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).VbaInfo,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Workbook)obj).VbaInfo = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "VbaInfo",
                JsonPropertyName = null
            };
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);
            // The array is returned in index order, and index order matches the write order in
            // WorkbookSerializeHandler.
            return properties;
        }
        /// <summary>
        /// Writes a Workbook directly with the writer instead of walking the property metadata. The
        /// keys come from the PropName_ members, and the order here fixes the key order in the
        /// output JSON.
        /// </summary>
        private void WorkbookSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.Workbook value)
        {
            // A null Workbook becomes the JSON literal null and no object is opened, which keeps
            // the writer's nesting balanced.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            // Each property below writes its name and value together, so the start and end of the
            // object must stay paired around them.
            writer.WriteStartObject();
            // A null FileName or FullPath is written as a JSON null value under its key rather
            // than being left out.
            writer.WriteString(PropName_FileName, value.FileName);
            writer.WriteString(PropName_FullPath, value.FullPath);
            // The int is written as a plain JSON number, e.g. 20480 becomes "FileSizeBytes":20480.
            writer.WriteNumber(PropName_FileSizeBytes, value.FileSizeBytes);
            // The key is written separately because the value that follows is produced by the
            // serializer, not by a typed writer call.
            writer.WritePropertyName(PropName_FileType);
            // The enum goes through the serializer with the cached WorkbookFileType metadata, so
            // its JSON form (a number or a name) follows whatever converter that metadata carries.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.FileType, WorkbookFileType);
            // Utf8JsonWriter formats a DateTime as an ISO 8601 string, e.g. "2020-01-02T03:04:05".
            writer.WriteString(PropName_LastWriteTime, value.LastWriteTime);
            // The three flags are written as JSON true or false.
            writer.WriteBoolean(PropName_HasVba, value.HasVba);
            writer.WriteBoolean(PropName_IsEncrypted, value.IsEncrypted);
            writer.WriteBoolean(PropName_IsProtected, value.IsProtected);
            writer.WritePropertyName(PropName_CalculationMode);
            // Serialized the same way as FileType, through the cached WorkbookCalculationMode
            // metadata.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.CalculationMode, WorkbookCalculationMode);
            writer.WritePropertyName(PropName_Properties);
            // Nested objects are written inline through their own handler under the key just
            // written; each handler is expected to write a full value, including null, so the key
            // is never left without one.
            WorkbookPropertiesSerializeHandler(writer, value.Properties);
            writer.WritePropertyName(PropName_CellInfo);
            // CellInfo and VbaInfo follow the same pattern: key first, then a single value from
            // the matching handler.
            CellInfoSerializeHandler(writer, value.CellInfo);
            writer.WritePropertyName(PropName_VbaInfo);
            WorkbookVbaInfoSerializeHandler(writer, value.VbaInfo);
            // Closes the object opened above; any property added to Workbook has to be written
            // before this line.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode> WorkbookCalculationMode
        {
            // The first read asks Options for the metadata and stores it in the backing field
            // through ??=; later reads return the stored instance without another lookup.
            get => _WorkbookCalculationMode ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode>)Options.GetTypeInfo(typeof(global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode));
        }

        /// <summary>
        /// Produces the contract for the WorkbookCalculationMode enum, taking the converter found
        /// by the helper when there is one.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode> Create_WorkbookCalculationMode(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When the helper returns true, its metadata is kept as it is and the enum converter
            // below is not built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode> jsonTypeInfo))
            {
                // Otherwise the type is described as a plain value handled by the options' enum
                // converter, so the options decide how enum values appear in JSON.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::BellaTro.Explore.Model.Objects.WorkbookCalculationMode>(options));
            }
            // Records this context as the resolver that produced the metadata, whichever branch
            // created it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookFileType> WorkbookFileType
        {
            // Same lazy pattern as WorkbookCalculationMode: the type info is resolved once through
            // Options and then reused from the backing field.
            get => _WorkbookFileType ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookFileType>)Options.GetTypeInfo(typeof(global::BellaTro.Explore.Model.Objects.WorkbookFileType));
        }

        /// <summary>
        /// Mirrors Create_WorkbookCalculationMode for the WorkbookFileType enum.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookFileType> Create_WorkbookFileType(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.WorkbookFileType>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookFileType> jsonTypeInfo))
            {
                // Uses the same fallback: a value contract backed by the options' enum converter.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::BellaTro.Explore.Model.Objects.WorkbookFileType>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::BellaTro.Explore.Model.Objects.WorkbookFileType>(options));
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Produces the object contract for WorkbookProperties, used for the Workbook.Properties
        /// value.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookProperties> Create_WorkbookProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            // As with the enums, metadata from the helper wins and the object description below is
            // skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.WorkbookProperties>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.WorkbookProperties> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.WorkbookProperties>
                {
                    // Reading JSON creates the instance with the parameterless constructor and
                    // then fills it through property setters.
                    ObjectCreator = () => new global::BellaTro.Explore.Model.Objects.WorkbookProperties(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => WorkbookPropertiesPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = WorkbookPropertiesSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.WorkbookProperties>(options, objectInfo);
                // A null NumberHandling leaves the type without its own number-handling rule, so
                // the options-level setting applies.
                jsonTypeInfo.NumberHandling = null;
            }
            // Marks the WorkbookProperties metadata with this context as its resolver, as the enum
            // methods do.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS8669
#pragma warning restore CS0162
#pragma warning restore CS0219
#pragma warning restore IDE0060
