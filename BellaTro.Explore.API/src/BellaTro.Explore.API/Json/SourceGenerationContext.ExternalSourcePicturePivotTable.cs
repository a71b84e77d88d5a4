/*
 * Supplies System.Text.Json metadata for ExternalSource, ExternalSourceType, IExcelObject,
 * ImageType, Picture and PivotTable on the shared SourceGenerationContext. Each Create_ method
 * first asks TryGetTypeInfoForRuntimeCustomConverter whether the options already provide a
 * converter for the type. Only when none is found does it build metadata itself: a property
 * initializer plus a write handler for object types, or the enum converter for enum types. Either
 * way the result is stamped with this context as its originating resolver. The write handlers emit
 * JSON straight through Utf8JsonWriter using the PropName_ name fields, and hand enum values to
 * the lazily cached ExternalSourceType and ImageType type-info properties.
 */
#pragma warning disable

namespace BellaTro.Explore.API.Json
{
    using global::BellaTro.Explore.API.Models;
    using global::BellaTro.Explore.Model;
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.Immutable;
    using global::System.Globalization;
    using global::System.Text.Encodings.Web;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    public partial class SourceGenerationContext : global::System.Text.Json.Serialization.JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the metadata for ExternalSource. ObjectCreator is left null, unlike the Picture
        /// and PivotTable builders further down, so this metadata offers no delegate for
        /// constructing a new ExternalSource while reading.
        /// </summary>
        private JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ExternalSource> Create_ExternalSource(JsonSerializerOptions options)
        {
            // When the options hold a runtime custom converter for ExternalSource, the type info
            // built on that converter is returned, and the whole object-metadata block is skipped.
            // The OriginatingResolver assignment below still runs in that case.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.ExternalSource>(options, out JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ExternalSource> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.ExternalSource> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ExternalSourcePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ExternalSourceSerializeHandler
                };

                // CreateObjectInfo combines the options with the values above. Property metadata
                // is not built here; it comes later through the initializer lambda, which ignores
                // its argument and uses the captured options.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.ExternalSource>(options, objectInfo);
                // A null NumberHandling sets no per-type number rule, leaving numbers to whatever
                // the options decide.
                jsonTypeInfo.NumberHandling = null;
            }

            // This is set on both branches, so the returned info always records this context as
            // its resolver, whether it wraps a custom converter or the freshly built object
            // metadata.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Lists the serializable members of ExternalSource in a fixed order, Id at index 0 and
        /// Type at index 1. The array size must equal the number of slots filled, so adding a
        /// member means raising the size and adding an entry.
        /// </summary>
        private static JsonPropertyInfo[] ExternalSourcePropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[2];

            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ExternalSource),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.ExternalSource)obj).Id,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ExternalSource)obj).Id = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null
            };

            // Id is a read-write string. The null-forgiving operator in its setter only silences
            // nullable warnings and does not reject a null value.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.ExternalSourceType>
            {
                // Type has a getter but a null Setter. A "Type" value found in incoming JSON
                // therefore has no member to be written to through this metadata.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ExternalSource),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.ExternalSource)obj).Type,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            return properties;
        }

        /// <summary>
        /// Fast write path for ExternalSource. It has to emit the same members that
        /// ExternalSourcePropInit declares, in the same order: Id, then Type. A null ExternalSource
        /// is written as the JSON literal null instead of an object.
        /// </summary>
        private void ExternalSourceSerializeHandler(Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.ExternalSource value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // If Id is null, WriteString writes the JSON literal null as the property value rather
            // than an empty string.
            writer.WriteString(PropName_Id, value.Id);
            // The property name is written first, and then the enum value is serialized through
            // the ExternalSourceType metadata. That way any enum handling chosen in the options,
            // numeric by default, applies here as it does everywhere else.
            writer.WritePropertyName(PropName_Type);
            JsonSerializer.Serialize(writer, value.Type, ExternalSourceType);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Lazy cache. The first read asks Options for the ExternalSourceType metadata and stores
        /// it in _ExternalSourceType, and later reads return the stored field without another
        /// lookup.
        /// </summary>
        public JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ExternalSourceType> ExternalSourceType
            => _ExternalSourceType ?? (_ExternalSourceType = (JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ExternalSourceType>)Options.GetTypeInfo(typeof(global::BellaTro.Explore.Model.Objects.ExternalSourceType)));

        /// <summary>
        /// Enum metadata has no members to describe, so it is a plain value info backed by a
        /// converter rather than an object info.
        /// </summary>
        private JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ExternalSourceType> Create_ExternalSourceType(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.ExternalSourceType>(options, out JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ExternalSourceType> jsonTypeInfo))
            {
                // GetEnumConverter returns the library's built-in enum converter, which writes the
                // underlying numeric value. A string-based converter such as
                // JsonStringEnumConverter registered in the options is picked up by the
                // custom-converter check above, so this line never runs in that case.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::BellaTro.Explore.Model.Objects.ExternalSourceType>(options, JsonMetadataServices.GetEnumConverter<global::BellaTro.Explore.Model.Objects.ExternalSourceType>(options));
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Metadata for the IExcelObject interface. ObjectCreator is null because an interface
        /// cannot be instantiated, and the only member described is Id.
        /// </summary>
        private JsonTypeInfo<global::BellaTro.Explore.Model.Objects.IExcelObject> Create_IExcelObject(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.IExcelObject>(options, out JsonTypeInfo<global::BellaTro.Explore.Model.Objects.IExcelObject> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.IExcelObject> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => IExcelObjectPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = IExcelObjectSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.IExcelObject>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Only the interface's own Id member is listed. Members that belong to implementing types
        /// are not part of this metadata.
        /// </summary>
        private static JsonPropertyInfo[] IExcelObjectPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[1];

            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.IExcelObject),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.IExcelObject)obj).Id,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.IExcelObject)obj).Id = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null
            };

            // Id is marked virtual here because the interface property is implemented by other
            // types, but reading and writing still go through the interface getter and setter.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            return properties;
        }

        /// <summary>
        /// Writes any IExcelObject as an object that holds only Id. For example, an implementing
        /// object whose Id is "a1" is written as {"Id":"a1"}, whatever else its runtime type
        /// carries, whenever it is serialized through this metadata.
        /// </summary>
        private void IExcelObjectSerializeHandler(Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.IExcelObject value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // The cast to IExcelObject does nothing, because value is already typed as the
            // interface. Id is read through the interface member.
            writer.WriteString(PropName_Id, ((global::BellaTro.Explore.Model.Objects.IExcelObject)value).Id);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Same lazy caching as ExternalSourceType. PictureSerializeHandler uses this property so
        /// that ImageType values go through the options-resolved enum metadata.
        /// </summary>
        public JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ImageType> ImageType
            => _ImageType ?? (_ImageType = (JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ImageType>)Options.GetTypeInfo(typeof(global::BellaTro.Explore.Model.Objects.ImageType)));

        /// <summary>
        /// Enum value metadata for ImageType, built the same way as for ExternalSourceType.
        /// </summary>
        private JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ImageType> Create_ImageType(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.ImageType>(options, out JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ImageType> jsonTypeInfo))
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::BellaTro.Explore.Model.Objects.ImageType>(options, JsonMetadataServices.GetEnumConverter<global::BellaTro.Explore.Model.Objects.ImageType>(options));
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Unlike ExternalSource, Picture gets a parameterless ObjectCreator. Reading therefore
        /// starts from an empty Picture and fills each member through the setters listed in
        /// PicturePropInit.
        /// </summary>
        private JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Picture> Create_Picture(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.Picture>(options, out JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Picture> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.Picture> objectInfo = new()
                {
                    ObjectCreator = () => new global::BellaTro.Explore.Model.Objects.Picture(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => PicturePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = PictureSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.Picture>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Declares nine members, indexes 0 to 8, in the order Id, Worksheet, CellRange, Name,
        /// ImageType, HeightCm, WidthCm, Source and Bytes. PictureSerializeHandler writes them in
        /// this same order, so the two lists have to change together.
        /// </summary>
        private static JsonPropertyInfo[] PicturePropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[9];

            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Picture),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Id,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Id = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Picture),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Worksheet,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Worksheet = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Worksheet",
                JsonPropertyName = null
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Picture),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Picture)obj).CellRange,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Picture)obj).CellRange = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CellRange",
                JsonPropertyName = null
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Picture),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Name,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.ImageType>
            {
                // ImageType is the one enum member. Its declared type makes the options resolve
                // ImageType metadata for reading, which matches the ImageType property used by the
                // writer.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Picture),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Picture)obj).ImageType,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Picture)obj).ImageType = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ImageType",
                JsonPropertyName = null
            };

            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            // HeightCm and WidthCm are doubles. The null-forgiving operator on a value type has no
            // effect in their setters.
            var info5 = new JsonPropertyInfoValues<double>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Picture),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Picture)obj).HeightCm,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Picture)obj).HeightCm = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HeightCm",
                JsonPropertyName = null
            };

            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            var info6 = new JsonPropertyInfoValues<double>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Picture),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Picture)obj).WidthCm,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Picture)obj).WidthCm = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "WidthCm",
                JsonPropertyName = null
            };

            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Picture),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Source,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Source = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Source",
                JsonPropertyName = null
            };

            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            // Bytes is a byte array. The library's default handling for byte arrays reads it from
            // a base64 JSON string.
            var info8 = new JsonPropertyInfoValues<byte[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Picture),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Bytes,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Picture)obj).Bytes = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Bytes",
                JsonPropertyName = null
            };

            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            return properties;
        }

        /// <summary>
        /// Fast write path for Picture, emitting the same nine members in the same order as
        /// PicturePropInit. For a Picture with HeightCm 2.5, WidthCm 4 and Bytes {1,2,3}, the tail
        /// of the output is "HeightCm":2.5,"WidthCm":4,"Source":...,"Bytes":"AQID".
        /// </summary>
        private void PictureSerializeHandler(Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.Picture value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Each string member that is null is written as the JSON literal null, not as an empty
            // string.
            writer.WriteString(PropName_Id, value.Id);
            writer.WriteString(PropName_Worksheet, value.Worksheet);
            writer.WriteString(PropName_CellRange, value.CellRange);
            writer.WriteString(PropName_Name, value.Name);
            // The enum goes through the ImageType metadata, after its property name is written, so
            // that enum options set on the context apply.
            writer.WritePropertyName(PropName_ImageType);
            JsonSerializer.Serialize(writer, value.ImageType, ImageType);
            // Utf8JsonWriter.WriteNumber accepts only finite doubles. A HeightCm or WidthCm
            // holding NaN or an infinity makes it throw ArgumentException, and serialization stops
            // partway through the object.
            writer.WriteNumber(PropName_HeightCm, value.HeightCm);
            writer.WriteNumber(PropName_WidthCm, value.WidthCm);
            writer.WriteString(PropName_Source, value.Source);
            // WriteBase64String takes a span. A null Bytes array becomes an empty span and is
            // written as "", not as null, and a non-empty array is base64-encoded, so {1,2,3} is
            // written as "AQID".
            writer.WriteBase64String(PropName_Bytes, value.Bytes);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Builds PivotTable metadata with the same steps as Picture. A parameterless ObjectCreator
        /// lets reading start from a new PivotTable, and the member list and write path come from
        /// PivotTablePropInit and PivotTableSerializeHandler.
        /// </summary>
        private JsonTypeInfo<global::BellaTro.Explore.Model.Objects.PivotTable> Create_PivotTable(JsonSerializerOptions options)
        {
            // As in every builder here, a custom converter for PivotTable found in the options
            // takes priority over the object metadata built below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.PivotTable>(options, out JsonTypeInfo<global::BellaTro.Explore.Model.Objects.PivotTable> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.PivotTable> objectInfo = new()
                {
                    ObjectCreator = () => new global::BellaTro.Explore.Model.Objects.PivotTable(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => PivotTablePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = PivotTableSerializeHandler
                };

                // Property metadata stays lazy here too. PivotTablePropInit runs only when the
                // initializer lambda is invoked, using the options captured from this call.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.PivotTable>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore
