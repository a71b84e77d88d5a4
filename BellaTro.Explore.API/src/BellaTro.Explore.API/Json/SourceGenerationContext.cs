/*
 * Supplies System.Text.Json metadata and direct write routines for Chart, ChartSeries, ChartType
 * and ConditionalFormatRule inside one JsonSerializerContext. Each Create_ method first asks
 * TryGetTypeInfoForRuntimeCustomConverter for a type info. Only when that fails does it build one
 * from an object creator, a lazily run property initializer and a serialize handler, and it then
 * marks this context as the originating resolver. The PropInit methods supply per-property getters
 * and setters, which reading JSON relies on. The SerializeHandler methods write objects straight
 * to a Utf8JsonWriter using the shared PropName_ values, and ChartSerializeHandler relies on the
 * cached ChartType property and on ListChartSeriesSerializeHandler for its nested members.
 */
#pragma warning disable 0219, 0162

namespace BellaTro.Explore.API.Json
{
    public partial class SourceGenerationContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
        /// <summary>
        /// Builds the twelve property descriptors for Chart, one per public property, each with a
        /// static getter and setter that cast the incoming object to Chart. Reading JSON assigns
        /// values only through these setters, so a Chart property left out of this array is not
        /// filled from JSON. The slot order, Id at 0 through Bytes at 11, matches the order in
        /// which ChartSerializeHandler writes members, and the two should be kept in step.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ChartPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length must equal the number of info blocks below. Adding a Chart property means
            // raising this count and filling the new index; writing past the end throws
            // IndexOutOfRangeException.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[12];
            // A null Converter, IgnoreCondition and NumberHandling leave each of those choices to
            // the serializer options in use. A null JsonPropertyName means the JSON name comes
            // from PropertyName passed through any naming policy in those options, so under a
            // camel-case policy Id is matched as id.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // IsProperty and IsPublic mark this as a public property rather than a field. The
                // value! in the setter only silences nullability warnings, so a JSON null is still
                // stored as null in the string property.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Id,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Id = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Worksheet,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Worksheet = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Worksheet",
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).CellRange,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).CellRange = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CellRange",
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Name,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            // Type uses the ChartType enum rather than a string, so reading and writing it goes
            // through whatever enum type info the options resolve: numbers by default, or names if
            // the options supply a converter that writes them.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.ChartType>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Type,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Type = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Type",
                JsonPropertyName = null
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Subtype,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Subtype = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Subtype",
                JsonPropertyName = null
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Title,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Title = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Title",
                JsonPropertyName = null
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).DataSource,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).DataSource = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DataSource",
                JsonPropertyName = null
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
            // Series is a nullable list, and the setter assigns whatever was read, so a JSON null
            // for Series leaves the Chart with a null list, not an empty one.
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::BellaTro.Explore.Model.Objects.ChartSeries>?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Series,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Series = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Series",
                JsonPropertyName = null
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).AxisLabels,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).AxisLabels = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AxisLabels",
                JsonPropertyName = null
            };
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);
            // IsPivotChart is a non-nullable bool. If the JSON has no such member, the property
            // keeps whatever value it had after construction, while writing always emits true or
            // false.
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).IsPivotChart,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).IsPivotChart = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsPivotChart",
                JsonPropertyName = null
            };
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);
            // Bytes is a byte array, which System.Text.Json reads and writes as a base64 string
            // rather than as a JSON array of numbers.
            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<byte[]?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Chart),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Bytes,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Chart)obj).Bytes = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Bytes",
                JsonPropertyName = null
            };
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);
            return properties;
        }

        /// <summary>
        /// Writes a Chart directly to the writer, emitting all twelve members in one fixed order
        /// without consulting the descriptors from ChartPropInit; a null Chart becomes the JSON
        /// literal null. Because this path bypasses the descriptors, an added, renamed or reordered
        /// Chart property has to be mirrored both here and in ChartPropInit.
        /// </summary>
        private void ChartSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.Chart? value)
        {
            // The null check comes first so that a null Chart yields null rather than an empty
            // object, and so that none of the member reads below run against it.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            // WriteString with a null string value writes a JSON null for that member, so unset
            // string members such as Id or Worksheet come out as null instead of failing.
            writer.WriteString(PropName_Id, value.Id);
            writer.WriteString(PropName_Worksheet, value.Worksheet);
            writer.WriteString(PropName_CellRange, value.CellRange);
            writer.WriteString(PropName_Name, value.Name);
            // Type is written as a property name followed by a separate value because the enum
            // goes through JsonSerializer.Serialize with the ChartType type info, which lets the
            // configured enum handling decide its form. Reading ChartType here resolves and caches
            // that info on first use.
            writer.WritePropertyName(PropName_Type);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Type, ChartType);
            writer.WriteString(PropName_Subtype, value.Subtype);
            writer.WriteString(PropName_Title, value.Title);
            writer.WriteString(PropName_DataSource, value.DataSource);
            // Series needs the same split of name and then value, because the list value comes
            // from ListChartSeriesSerializeHandler rather than from a writer call that takes a
            // property name.
            writer.WritePropertyName(PropName_Series);
            ListChartSeriesSerializeHandler(writer, value.Series);
            writer.WriteString(PropName_AxisLabels, value.AxisLabels);
            writer.WriteBoolean(PropName_IsPivotChart, value.IsPivotChart);
            // Bytes is written with WriteBase64String, matching the base64 form in which the Bytes
            // descriptor reads it back.
            writer.WriteBase64String(PropName_Bytes, value.Bytes);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Returns the type info for ChartSeries. A result from
        /// TryGetTypeInfoForRuntimeCustomConverter is used as it is; otherwise object metadata is
        /// built from a parameterless creator, lazily built properties and
        /// ChartSeriesSerializeHandler. In either case the result is marked as coming from this
        /// context.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ChartSeries> Create_ChartSeries(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.ChartSeries>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ChartSeries> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.ChartSeries>
                {
                    // The property initializer ignores its argument and captures options, so
                    // ChartSeriesPropInit runs only when the serializer first needs the property
                    // list, and it runs against the same options this type info was made for.
                    ObjectCreator = static () => new global::BellaTro.Explore.Model.Objects.ChartSeries(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ChartSeriesPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ChartSeriesSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.ChartSeries>(options, objectInfo);
                // A null NumberHandling on the type leaves number handling to the options and to
                // each property, and none of the ChartSeries properties set their own.
                jsonTypeInfo.NumberHandling = null;
            }
            // OriginatingResolver is set after the if-block, so it applies both to metadata built
            // here and to a type info returned for a runtime converter.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Describes the three ChartSeries properties in the same order in which
        /// ChartSeriesSerializeHandler writes them. XValues and YValues are plain strings, so they
        /// travel as JSON strings, not as arrays.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ChartSeriesPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Three slots, one for each of Name, XValues and YValues; a fourth ChartSeries
            // property would need this count raised and a new index filled.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ChartSeries),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.ChartSeries)obj).Name,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ChartSeries)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ChartSeries),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.ChartSeries)obj).XValues,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ChartSeries)obj).XValues = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "XValues",
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.ChartSeries),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.ChartSeries)obj).YValues,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.ChartSeries)obj).YValues = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "YValues",
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            return properties;
        }

        /// <summary>
        /// Writes a ChartSeries as an object with three string members, using the same
        /// PropName_Name value that ChartSerializeHandler uses for Chart.Name. A null series
        /// becomes JSON null, and a null member string becomes a null member.
        /// </summary>
        private void ChartSeriesSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.ChartSeries? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteString(PropName_Name, value.Name);
            writer.WriteString(PropName_XValues, value.XValues);
            writer.WriteString(PropName_YValues, value.YValues);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Exposes the ChartType enum type info: the first read resolves it through
        /// Options.GetTypeInfo and stores it in _ChartType, and later reads return that stored
        /// instance without resolving again.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ChartType> ChartType
        {
            get => _ChartType ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ChartType>)Options.GetTypeInfo(typeof(global::BellaTro.Explore.Model.Objects.ChartType));
        }
        /// <summary>
        /// Builds the ChartType type info as a plain value rather than an object, with no creator
        /// or property list. It uses the library's enum converter for these options unless
        /// TryGetTypeInfoForRuntimeCustomConverter supplies a type info first.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ChartType> Create_ChartType(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.ChartType>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ChartType> jsonTypeInfo))
            {
                // GetEnumConverter supplies the library's default enum converter, which writes
                // ChartType values as numbers.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::BellaTro.Explore.Model.Objects.ChartType>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::BellaTro.Explore.Model.Objects.ChartType>(options));
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Follows the same steps as Create_ChartSeries, but for ConditionalFormatRule:
        /// ConditionalFormatRulePropInit supplies the properties on demand, and
        /// ConditionalFormatRuleSerializeHandler writes instances.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ConditionalFormatRule> Create_ConditionalFormatRule(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.ConditionalFormatRule>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.ConditionalFormatRule> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.ConditionalFormatRule>
                {
                    // With no parameterized creator, reading JSON always calls this parameterless
                    // constructor first and then assigns each matched property through its setter.
                    ObjectCreator = static () => new global::BellaTro.Explore.Model.Objects.ConditionalFormatRule(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ConditionalFormatRulePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ConditionalFormatRuleSerializeHandler
                };
                // CreateObjectInfo combines the creator, the deferred property initializer and the
                // handler into one JsonTypeInfo tied to these options.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.ConditionalFormatRule>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            // This runs on both paths, just as in Create_ChartSeries, so a type info from a
            // runtime converter also reports this context as its source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore 0219, 0162
