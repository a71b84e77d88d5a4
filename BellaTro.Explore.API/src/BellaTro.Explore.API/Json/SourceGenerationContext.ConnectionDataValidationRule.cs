#pragma warning disable 0219, 0162

namespace BellaTro.Explore.API.Json
{
    public partial class SourceGenerationContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds one JsonPropertyInfo per Connection property from the options passed in. Each
        /// entry pairs a JsonPropertyInfoValues record with
        /// JsonMetadataServices.CreatePropertyInfo, and the array index of each entry matches the
        /// order in which ConnectionSerializeHandler writes the properties.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ConnectionPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length of 15 must match the slots filled below, properties[0] through
            // properties[14]. If a property is added without resizing, the write to its index
            // throws IndexOutOfRangeException, and if the array is made larger, a slot stays null.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[15];

            // Because JsonPropertyName is null, the JSON name comes from PropertyName ("Id"),
            // passed through any naming policy set in the options. The getter casts the boxed
            // object to Connection, so an instance of another type would throw
            // InvalidCastException.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).Id,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).Id = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null
            };
            // CreatePropertyInfo merges these values with the options, which includes resolving a
            // converter for string, because Converter is null here.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).Name,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            };
            // Name follows the same pattern as Id: a string property with no custom converter, no
            // ignore condition and no renamed JSON key.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).ConnectionType,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).ConnectionType = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ConnectionType",
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).Description,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).Description = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Description",
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            // BackgroundRefresh is typed bool?, so a JSON null deserializes to null instead of
            // false. The writer below handles this one property differently for that reason.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).BackgroundRefresh,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).BackgroundRefresh = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BackgroundRefresh",
                JsonPropertyName = null
            };
            // Stored at index 4, right after Description, which matches the position of
            // BackgroundRefresh in the serialize handler.
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            // RefreshInterval is declared as a string, not a number or a TimeSpan, so it
            // round-trips as whatever text the JSON holds.
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).RefreshInterval,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).RefreshInterval = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RefreshInterval",
                JsonPropertyName = null
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            // RefreshOnLoad is a plain bool, unlike BackgroundRefresh, so only JSON true or false
            // map onto it.
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).RefreshOnLoad,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).RefreshOnLoad = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RefreshOnLoad",
                JsonPropertyName = null
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).ConnectionFile,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).ConnectionFile = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ConnectionFile",
                JsonPropertyName = null
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).ConnectionString,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).ConnectionString = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ConnectionString",
                JsonPropertyName = null
            };
            // ConnectionString uses the same string metadata as the other text fields, with no
            // ignore condition, so it is read and written along with the rest of the object.
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);

            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).CommandType,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).CommandType = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CommandType",
                JsonPropertyName = null
            };
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);

            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).CommandText,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).CommandText = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CommandText",
                JsonPropertyName = null
            };
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);

            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).AuthenticationMethod,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).AuthenticationMethod = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AuthenticationMethod",
                JsonPropertyName = null
            };
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);

            var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).AuthenticationInfo,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).AuthenticationInfo = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AuthenticationInfo",
                JsonPropertyName = null
            };
            properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info12);

            // ExternalSource has IgnoreCondition.Always and null getter and setter delegates, so
            // it is never read from or written to JSON. It still takes slot 13 so that the array
            // stays fully populated.
            var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.ExternalSource>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ExternalSource",
                JsonPropertyName = null
            };
            properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info13);

            // IsHidden is the last entry and, as a non-nullable bool, is written with WriteBoolean
            // in the handler below.
            var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Connection),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Connection)obj).IsHidden,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Connection)obj).IsHidden = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsHidden",
                JsonPropertyName = null
            };
            properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info14);

            // The caller receives the completed array, with every slot from 0 to 14 assigned.
            return properties;
        }

        /// <summary>
        /// Writes a Connection directly as a JSON object, without going through the per-property
        /// metadata. A null Connection produces the JSON literal null and no object braces.
        /// </summary>
        private void ConnectionSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.Connection value)
        {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        // Properties are written in the same order as the metadata array, and all fifteen appear
        // except ExternalSource, which matches its Always ignore condition. Adding a Connection
        // property needs a matching line both here and in ConnectionPropInit.
        writer.WriteStartObject();
            // When the string value is null, Utf8JsonWriter.WriteString writes a JSON null for the
            // property, so a missing Id still appears as "Id": null and the key is never dropped.
            writer.WriteString(PropName_Id, value.Id);
            writer.WriteString(PropName_Name, value.Name);
            writer.WriteString(PropName_ConnectionType, value.ConnectionType);
            writer.WriteString(PropName_Description, value.Description);
            // Utf8JsonWriter has no overload that writes a bool? directly, so the name is written
            // first and JsonSerializer then writes the value using the NullableBoolean metadata.
            // That call emits true, false or null. Removing WritePropertyName would leave a bare
            // value inside the object, which the writer rejects.
            writer.WritePropertyName(PropName_BackgroundRefresh);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.BackgroundRefresh, NullableBoolean);
            // RefreshInterval is written as a string, consistent with its string-typed metadata at
            // index 5.
            writer.WriteString(PropName_RefreshInterval, value.RefreshInterval);
            // WriteBoolean writes the name and the literal together, because RefreshOnLoad can
            // never be null.
            writer.WriteBoolean(PropName_RefreshOnLoad, value.RefreshOnLoad);
            writer.WriteString(PropName_ConnectionFile, value.ConnectionFile);
            writer.WriteString(PropName_ConnectionString, value.ConnectionString);
            writer.WriteString(PropName_CommandType, value.CommandType);
            writer.WriteString(PropName_CommandText, value.CommandText);
            writer.WriteString(PropName_AuthenticationMethod, value.AuthenticationMethod);
            writer.WriteString(PropName_AuthenticationInfo, value.AuthenticationInfo);
            // IsHidden closes the property list. No line exists for ExternalSource, so its value
            // never reaches the output even when it is set.
            writer.WriteBoolean(PropName_IsHidden, value.IsHidden);
        // Closes the object opened above. Skipping it would leave the writer inside an unclosed
        // object for the caller.
        writer.WriteEndObject();
        }

        /// <summary>
        /// Looks up the DataValidationRule type info from Options on the first read and stores it
        /// in _DataValidationRule, so later reads return the same instance without another lookup.
        /// The cast assumes GetTypeInfo returns the generic JsonTypeInfo for this exact type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.DataValidationRule> DataValidationRule
        {
            get => _DataValidationRule ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.DataValidationRule>)Options.GetTypeInfo(typeof(global::BellaTro.Explore.Model.Objects.DataValidationRule));
        }

        /// <summary>
        /// Produces the JsonTypeInfo for DataValidationRule under the given options. Either the
        /// result of TryGetTypeInfoForRuntimeCustomConverter is used, or object metadata is built
        /// here, and in both cases this context is stamped as the resolver.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.DataValidationRule> Create_DataValidationRule(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When this returns true, jsonTypeInfo already holds usable metadata and the
            // object-info construction below is skipped. Only the OriginatingResolver assignment
            // still applies to it.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.DataValidationRule>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.DataValidationRule> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.DataValidationRule>
                {
                    // Deserialization creates instances through the parameterless constructor and
                    // then assigns properties. With ObjectWithParameterizedConstructorCreator and
                    // ConstructorParameterMetadataInitializer both null, no constructor arguments
                    // are bound from JSON.
                    ObjectCreator = () => new global::BellaTro.Explore.Model.Objects.DataValidationRule(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => DataValidationRulePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                // CreateObjectInfo combines the creator delegates and the deferred property
                // initializer with the options into the typed JsonTypeInfo that the method
                // returns.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.DataValidationRule>(options, objectInfo);
                // A null NumberHandling leaves number handling for this type to what the options
                // specify.
                jsonTypeInfo.NumberHandling = null;
            }
            // This assignment runs on both branches, so any JsonTypeInfo this method returns
            // reports this context as its OriginatingResolver, including one obtained from
            // TryGetTypeInfoForRuntimeCustomConverter.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
