/*
 * Describes to System.Text.Json how to read and write two model types through explicit typed
 * accessors rather than reflection. For ConditionalFormatRule, one method builds metadata for
 * eight properties, one of them (Formulas) always ignored, and a direct writer emits the other
 * seven in a fixed order. For Connection, a factory returns metadata taken either from a custom
 * converter found in the options or from a parameterless constructor plus lazily built property
 * metadata. Both the Connection branches mark this context as the resolver that produced the
 * metadata.
 */
namespace BellaTro.Explore.API.Json
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    public partial class SourceGenerationContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds property metadata for ConditionalFormatRule against the given options; the array
        /// is sized to exactly eight, so every slot from 0 to 7 must be filled, and adding a
        /// property means raising the size as well.
        /// </summary>
        private static JsonPropertyInfo[] ConditionalFormatRulePropInit(JsonSerializerOptions options)
        {
            var info = new JsonPropertyInfo[8];
            // The getter and setter cast the untyped object to ConditionalFormatRule, so handing
            // them any other type throws InvalidCastException; a null Converter lets the options
            // supply their default string converter.
            info[0] = JsonMetadataServices.CreatePropertyInfo<string>(
                options,
                new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ConditionalFormatRule),
                    Converter = null,
                    Getter = static (obj) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).Id,
                    Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).Id = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Id",
                    JsonPropertyName = null
                });
            // Same shape as Id: a public, non-virtual string property with no custom name, so the
            // name used in JSON comes from PropertyName and the options' naming policy.
            info[1] = JsonMetadataServices.CreatePropertyInfo<string>(
                options,
                new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ConditionalFormatRule),
                    Converter = null,
                    Getter = static (obj) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).Worksheet,
                    Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).Worksheet = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Worksheet",
                    JsonPropertyName = null
                });
            info[2] = JsonMetadataServices.CreatePropertyInfo<string>(
                options,
                new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ConditionalFormatRule),
                    Converter = null,
                    Getter = static (obj) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).CellRanges,
                    Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).CellRanges = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "CellRanges",
                    JsonPropertyName = null
                });
            // CellCount is an int; NumberHandling null means the options decide whether quoted
            // input such as "3" is accepted when reading through this metadata.
            info[3] = JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ConditionalFormatRule),
                    Converter = null,
                    Getter = static (obj) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).CellCount,
                    Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).CellCount = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "CellCount",
                    JsonPropertyName = null
                });
            info[4] = JsonMetadataServices.CreatePropertyInfo<string>(
                options,
                new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ConditionalFormatRule),
                    Converter = null,
                    Getter = static (obj) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).Description,
                    Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).Description = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Description",
                    JsonPropertyName = null
                });
            // Priority follows the same int rules as CellCount, with no range check here, so
            // negative or very large values pass through unchanged.
            info[5] = JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ConditionalFormatRule),
                    Converter = null,
                    Getter = static (obj) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).Priority,
                    Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).Priority = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Priority",
                    JsonPropertyName = null
                });
            // StopIfTrue is a bool with the default converter, so only JSON true or false bind to
            // it.
            info[6] = JsonMetadataServices.CreatePropertyInfo<bool>(
                options,
                new JsonPropertyInfoValues<bool>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ConditionalFormatRule),
                    Converter = null,
                    Getter = static (obj) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).StopIfTrue,
                    Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ConditionalFormatRule)obj).StopIfTrue = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "StopIfTrue",
                    JsonPropertyName = null
                });
            // Formulas has no getter or setter and IgnoreCondition.Always, so the list is never
            // written out and a Formulas member in incoming JSON is not assigned during
            // deserialization.
            info[7] = JsonMetadataServices.CreatePropertyInfo<List<string>>(
                options,
                new JsonPropertyInfoValues<List<string>>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ConditionalFormatRule),
                    Converter = null,
                    Getter = null,
                    Setter = null,
                    IgnoreCondition = JsonIgnoreCondition.Always,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Formulas",
                    JsonPropertyName = null
                });
            // The caller receives the array in slot order, from Id at 0 to Formulas at 7.
            return info;
        }

        /// <summary>
        /// Writes a ConditionalFormatRule straight to the writer without walking the property
        /// metadata; it must stay in step with ConditionalFormatRulePropInit, because a property
        /// added there but not written here is left out of output produced by this path.
        /// </summary>
        private void ConditionalFormatRuleSerializeHandler(Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.ConditionalFormatRule value)
        {
            // A null rule becomes the JSON literal null instead of an empty object, and no
            // property names are written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            // Utf8JsonWriter writes a null string value as JSON null, so a rule whose Id is null
            // still gets its Id property, with null as the value, rather than having it omitted.
            writer.WriteString(PropName_Id, value.Id);
            writer.WriteString(PropName_Worksheet, value.Worksheet);
            writer.WriteString(PropName_CellRanges, value.CellRanges);
            // Int values go out as plain JSON numbers, so a CellCount of 3 is written as 3, never
            // "3".
            writer.WriteNumber(PropName_CellCount, value.CellCount);
            writer.WriteString(PropName_Description, value.Description);
            writer.WriteNumber(PropName_Priority, value.Priority);
            // StopIfTrue is the last value written; Formulas is skipped, which matches its
            // always-ignore setting in the metadata.
            writer.WriteBoolean(PropName_StopIfTrue, value.StopIfTrue);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Returns metadata for Connection for the given options, built either from a converter
        /// registered in those options or from the object description below.
        /// </summary>
        private JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Connection> Create_Connection(JsonSerializerOptions options)
        {
            // If the options carry a custom converter for Connection, the metadata built from it
            // is returned and none of the object setup in this block runs.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.Connection>(options, out JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Connection> jsonTypeInfo))
            {
                // The property initializer ignores its own argument and calls ConnectionPropInit
                // with the options captured from this method, so property metadata is built only
                // when first needed and always against these options.
                var objectInfo = new JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.Connection>
                {
                    // Deserialization first creates an empty Connection with the parameterless
                    // constructor and then sets its properties, since no parameterized constructor
                    // creator is supplied.
                    ObjectCreator = static () => new global::BellaTro.Explore.Model.Objects.Connection(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ConnectionPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ConnectionSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.Connection>(options, objectInfo);
                // Null number handling leaves the options' setting in force for Connection instead
                // of overriding it at the type level.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set after both branches, so converter-based metadata is also marked as coming from
            // this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
