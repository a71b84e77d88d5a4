/*
 * Supplies System.Text.Json metadata for the prompt models PromptGroup, PromptItem,
 * PromptItemsFormat and PromptSuggestion as part of the SourceGenerationContext serializer
 * context. The Create_ methods build a type's JsonTypeInfo, which pulls in three pieces: a
 * PropInit array describing each property's getter and setter, a CtorParamInit array describing
 * constructor parameters by position, and a SerializeHandler that writes the object directly to a
 * Utf8JsonWriter. On reads, the deserializer gathers JSON values into an args array indexed by
 * parameter position, then calls ObjectWithParameterizedConstructorCreator. On writes, handlers
 * emit properties in a fixed order and hand nested lists to a list handler.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using BellaTro.RiskFinder.API;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.RiskFinder.API.Models;

#nullable disable annotations

namespace BellaTro.RiskFinder.API.Json
{
    public partial class SourceGenerationContext : JsonSerializerContext
    {
        /// <summary>
        /// Builds the two property descriptors for PromptGroup, Name and Items. Both setters throw,
        /// so on reads these values can only arrive through the constructor parameters listed in
        /// PromptGroupCtorParamInit.
        /// </summary>
        private static JsonPropertyInfo[] PromptGroupPropInit(JsonSerializerOptions options)
        {
            // The array size must equal the number of descriptors filled below; an index past 1
            // would throw IndexOutOfRangeException.
            var properties = new JsonPropertyInfo[2];
            // With JsonPropertyName null, the JSON name comes from PropertyName "Name", adjusted
            // by any naming policy in the options.
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptGroup),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptGroup)obj).Name,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null,
            };
            // Turns the raw values into a JsonPropertyInfo bound to these options, so the options'
            // converters and policies apply to this property.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            // Items is a List<PromptItem>, so its values are read and written through the
            // PromptItem metadata below.
            var info1 = new JsonPropertyInfoValues<List<PromptItem>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptGroup),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptGroup)obj).Items,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Items",
                JsonPropertyName = null,
            };
            // The slot order here matches the order in which PromptGroupSerializeHandler writes
            // the properties: Name first, then Items.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            return properties;
        }

        /// <summary>
        /// Fast write path for PromptGroup. It writes the object by hand instead of walking the
        /// property descriptors.
        /// </summary>
        private void PromptGroupSerializeHandler(Utf8JsonWriter writer, global::BellaTro.RiskFinder.Model.Findings.PromptGroup? value)
        {
            // A null group becomes a JSON null literal instead of an empty object, so callers
            // reading it back get null.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // PropName_Name holds the JSON name written for Name. If the string value is null,
            // Utf8JsonWriter.WriteString writes a JSON null for it.
            writer.WriteString(PropName_Name, value.Name);
            // Only the name is written here because the value that follows is a whole array, and
            // the list handler writes it.
            writer.WritePropertyName(PropName_Items);
            // Delegates the list to ListPromptItemSerializeHandler, which in turn writes each
            // element.
            ListPromptItemSerializeHandler(writer, value.Items);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Constructor parameter metadata for PromptGroup. Position is the index into the args
        /// array the deserializer fills. For example, "name" fills args[0] and "items" fills
        /// args[1].
        /// </summary>
        private static JsonParameterInfoValues[] PromptGroupCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                // Neither parameter has a default, so HasDefaultValue false means no fallback
                // value is supplied when the JSON omits it.
                Name = "name",
                ParameterType = typeof(string),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
            },
            new()
            {
                Name = "items",
                ParameterType = typeof(List<PromptItem>),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
            }
        };

        /// <summary>
        /// Returns the JsonTypeInfo for PromptItem. It prefers a converter registered on the
        /// options and only builds object metadata when none is found.
        /// </summary>
        private JsonTypeInfo<PromptItem> Create_PromptItem(JsonSerializerOptions options)
        {
            // When the options already carry a custom converter for PromptItem, that converter's
            // type info is used as is and none of the descriptors below are built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<PromptItem>(options, out JsonTypeInfo<PromptItem> jsonTypeInfo))
            {
                // ObjectCreator is null because PromptItem is built only through its parameterized
                // constructor. For example, args ["a", "b", true, 5] become new PromptItem("a",
                // "b", true) with CellCount set to 5 afterwards by the object initializer.
                var objectInfo = new JsonObjectInfoValues<PromptItem>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new PromptItem((string)args[0], (string)args[1], (bool)args[2]) { CellCount = (int)args[3] },
                    PropertyMetadataInitializer = _ => PromptItemPropInit(options),
                    ConstructorParameterMetadataInitializer = PromptItemCtorParamInit,
                    SerializeHandler = PromptItemSerializeHandler
                };

                // CreateObjectInfo stores the initializers without calling them yet.
                // PromptItemPropInit only runs when the options first need the property list.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<PromptItem>(options, objectInfo);
                // A null NumberHandling leaves number handling to whatever the options specify,
                // for example for CellCount.
                jsonTypeInfo.NumberHandling = null;
            }

            // Marks this context as the resolver that produced the info, whether it came from a
            // runtime converter or was built here.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Builds four property descriptors for PromptItem: Value, Description, CellCount and
        /// IsEnabled.
        /// </summary>
        private static JsonPropertyInfo[] PromptItemPropInit(JsonSerializerOptions options)
        {
            // Four slots, filled in the same order PromptItemSerializeHandler writes them.
            var properties = new JsonPropertyInfo[4];
            // The setter throws for this init-only property. Value therefore reaches a new
            // PromptItem only as constructor argument args[0].
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptItem),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptItem)obj).Value,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Value",
                JsonPropertyName = null,
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptItem),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptItem)obj).Description,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Description",
                JsonPropertyName = null,
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            // CellCount is an int. On reads it comes from args[3] and is applied in the object
            // initializer, not by this throwing setter.
            var info2 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptItem),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptItem)obj).CellCount,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CellCount",
                JsonPropertyName = null,
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            // IsEnabled is passed as the third constructor argument, args[2]. On reads it falls
            // back to true when absent, per PromptItemCtorParamInit.
            var info3 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptItem),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptItem)obj).IsEnabled,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEnabled",
                JsonPropertyName = null,
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            return properties;
        }

        /// <summary>
        /// Fast write path for PromptItem. It writes the four properties in a fixed order with
        /// typed writer calls.
        /// </summary>
        private void PromptItemSerializeHandler(Utf8JsonWriter writer, global::BellaTro.RiskFinder.Model.Findings.PromptItem? value)
        {
            // A null item in a list is written as JSON null instead of being skipped.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Value, value.Value);
            writer.WriteString(PropName_Description, value.Description);
            // WriteNumber emits CellCount as a plain JSON integer. For example, 5 becomes
            // "CellCount": 5.
            writer.WriteNumber(PropName_CellCount, value.CellCount);
            // IsEnabled is written as a JSON true or false literal, never as a string.
            writer.WriteBoolean(PropName_IsEnabled, value.IsEnabled);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Constructor parameter metadata for PromptItem. Position values 0 to 3 index args in the
        /// ObjectWithParameterizedConstructorCreator above, so reordering them would pass values
        /// into the wrong slots.
        /// </summary>
        private static JsonParameterInfoValues[] PromptItemCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                // JSON names are matched to these parameter names when reading. For example, a
                // "Value" property in JSON fills position 0.
                Name = "value",
                ParameterType = typeof(string),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
            },
            new()
            {
                Name = "description",
                ParameterType = typeof(string),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
            },
            new()
            {
                Name = "isEnabled",
                ParameterType = typeof(bool),
                Position = 2,
                HasDefaultValue = true,
                DefaultValue = true,
            },
            new()
            {
                Name = "CellCount",
                ParameterType = typeof(int),
                Position = 3,
                HasDefaultValue = false,
                DefaultValue = null,
            }
        };

        /// <summary>
        /// Resolves PromptItemsFormat type info through Options on first access and caches it in
        /// _PromptItemsFormat. Later calls return the cached instance.
        /// </summary>
        public JsonTypeInfo<PromptItemsFormat> PromptItemsFormat => _PromptItemsFormat ??= (JsonTypeInfo<PromptItemsFormat>)Options.GetTypeInfo(typeof(PromptItemsFormat));

        /// <summary>
        /// Type info for the PromptItemsFormat enum. It is a single value, not an object with
        /// properties.
        /// </summary>
        private JsonTypeInfo<PromptItemsFormat> Create_PromptItemsFormat(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<PromptItemsFormat>(options, out JsonTypeInfo<PromptItemsFormat> jsonTypeInfo))
            {
                // Wraps the enum converter obtained for these options as value info, so the enum
                // is read and written as one JSON value.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<PromptItemsFormat>(options, JsonMetadataServices.GetEnumConverter<PromptItemsFormat>(options));
            }

            // Set on both branches, so the options can trace the info back to this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Returns PromptSuggestion type info. As with PromptItem, a runtime converter on the
        /// options takes precedence over the metadata built here.
        /// </summary>
        private JsonTypeInfo<PromptSuggestion> Create_PromptSuggestion(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<PromptSuggestion>(options, out JsonTypeInfo<PromptSuggestion> jsonTypeInfo))
            {
                // The creator fills the seven init-only properties from args[0] to args[6] in an
                // object initializer. Groups is not among the args, so it is assigned afterwards
                // through its own setter.
                var objectInfo = new JsonObjectInfoValues<PromptSuggestion>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new PromptSuggestion
                    {
                        WorkflowText = (string)args[0],
                        ChangeReportText = (string)args[1],
                        ReportColumns = (string)args[2],
                        TaskText = (string)args[3],
                        Label = (string)args[4],
                        IsSingleSelection = (bool)args[5],
                        ItemsFormat = (PromptItemsFormat)args[6],
                    },
                    PropertyMetadataInitializer = _ => PromptSuggestionPropInit(options),
                    ConstructorParameterMetadataInitializer = PromptSuggestionCtorParamInit,
                    SerializeHandler = PromptSuggestionSerializeHandler
                };

                // As with PromptItem, the property and parameter initializers are deferred until
                // the options first need them.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<PromptSuggestion>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Builds eight property descriptors for PromptSuggestion. The first seven are init-only
        /// and the last, Groups, is settable.
        /// </summary>
        private static JsonPropertyInfo[] PromptSuggestionPropInit(JsonSerializerOptions options)
        {
            // Eight slots: indexes 0 to 6 mirror args[0] to args[6] in the creator, and index 7 is
            // Groups.
            var properties = new JsonPropertyInfo[8];
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion)obj).WorkflowText,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "WorkflowText",
                JsonPropertyName = null,
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion)obj).ChangeReportText,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ChangeReportText",
                JsonPropertyName = null,
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            var info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion)obj).ReportColumns,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ReportColumns",
                JsonPropertyName = null,
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion)obj).TaskText,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TaskText",
                JsonPropertyName = null,
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            var info4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion)obj).Label,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Label",
                JsonPropertyName = null,
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
            var info5 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion)obj).IsSingleSelection,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsSingleSelection",
                JsonPropertyName = null,
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);
            // ItemsFormat uses the enum type info from Create_PromptItemsFormat. On reads it
            // arrives as args[6] and is cast to PromptItemsFormat.
            var info6 = new JsonPropertyInfoValues<PromptItemsFormat>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion)obj).ItemsFormat,
                Setter = static (obj, value) => throw new global::System.InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ItemsFormat",
                JsonPropertyName = null,
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);
            // Groups is the only property here whose setter works. The deserializer assigns it
            // after the constructor call, and the null-forgiving value! passes a JSON null through
            // unchanged.
            var info7 = new JsonPropertyInfoValues<List<PromptGroup>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion)obj).Groups,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion)obj).Groups = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Groups",
                JsonPropertyName = null,
            };
            // The last slot completes the array, which matches the eight properties
            // PromptSuggestion exposes to JSON.
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);
            return properties;
        }
    }
}
