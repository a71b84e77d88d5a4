/*
 * Tells System.Text.Json how to read and write the PivotTable and Query model objects without
 * reflection. For each type, a property-initializer method builds one JsonPropertyInfo per public
 * property, pairing its CLR name with static getter and setter lambdas. A serialize handler then
 * writes those same properties straight to a Utf8JsonWriter in a fixed order. Create_Query
 * combines Query's creator, property initializer and handler into a JsonTypeInfo unless
 * TryGetTypeInfoForRuntimeCustomConverter supplies one first. Query's QueryType member is written
 * through the lazily cached QueryType type info, so it uses whatever converter the options resolve
 * for that type.
 */
using BellaTro.Explore.Model.Objects;

// JSON source generation context to enable automatic JSON object serialization
#pragma warning disable CS1591
namespace BellaTro.Explore.API.Json
{
    public partial class SourceGenerationContext : System.Text.Json.Serialization.JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns PivotTable's property metadata in declaration order, indices 0 to 11. The array
        /// size must match the number of entries filled, or the trailing slots stay null. Every
        /// getter and setter casts obj to PivotTable, so these lambdas only work on PivotTable
        /// instances.
        /// </summary>
        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] PivotTablePropInit(System.Text.Json.JsonSerializerOptions m)
        {
            // Twelve slots: seven string properties and one DateTime come first, followed by the
            // four string lists.
            var properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[12];

            // JsonPropertyName is null, so the JSON name comes from PropertyName after any naming
            // policy in the options. The null-forgiving operator in the setter only silences
            // nullable warnings, so a JSON null still stores null in Id.
            var info0 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Id,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Id = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null
            };

            // CreatePropertyInfo binds these values to the options m and yields the entry the
            // library uses to read and describe Id.
            properties[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info0);

            // Entries 1 to 5 repeat the Id pattern for Worksheet, CellRange, Name, DataSource and
            // ExternalSource. Only the accessors and PropertyName change, and the two must name
            // the same member, or the JSON name would be bound to a different property.
            var info1 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Worksheet,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Worksheet = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Worksheet",
                JsonPropertyName = null
            };

            properties[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info1);

            var info2 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).CellRange,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).CellRange = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CellRange",
                JsonPropertyName = null
            };

            properties[2] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info2);

            var info3 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Name,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            };

            properties[3] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info3);

            var info4 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).DataSource,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).DataSource = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DataSource",
                JsonPropertyName = null
            };

            properties[4] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info4);

            var info5 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).ExternalSource,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).ExternalSource = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ExternalSource",
                JsonPropertyName = null
            };

            properties[5] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info5);

            // LastRefreshed is a DateTime value type, so its setter has no null-forgiving operator
            // and a JSON null cannot be stored in it.
            var info6 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).LastRefreshed,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).LastRefreshed = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastRefreshed",
                JsonPropertyName = null
            };

            // Index 6 places the DateTime between the first six strings and LastRefreshedBy,
            // matching the order the serialize handler writes them in.
            properties[6] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info6);

            var info7 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).LastRefreshedBy,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).LastRefreshedBy = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastRefreshedBy",
                JsonPropertyName = null
            };

            properties[7] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info7);

            // The four list properties share the List<string> type. A JSON null replaces the whole
            // list with null rather than emptying it.
            var info8 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Filters,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Filters = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Filters",
                JsonPropertyName = null
            };

            properties[8] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info8);

            var info9 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Columns,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Columns = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Columns",
                JsonPropertyName = null
            };

            properties[9] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info9);

            var info10 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Rows,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Rows = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Rows",
                JsonPropertyName = null
            };

            properties[10] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info10);

            var info11 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.PivotTable),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Values,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.PivotTable)obj).Values = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Values",
                JsonPropertyName = null
            };

            // Index 11 is the last slot, so every element is filled before the array is returned.
            properties[11] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info11);
            return properties;
        }

        /// <summary>
        /// Writes a PivotTable as one JSON object without consulting the metadata above, taking the
        /// property names from the PropName_ fields. The order here, Id first and Values last,
        /// matches the array order. A property added to PivotTable has to be added both here and in
        /// PivotTablePropInit, or it will be missing from this handler's output.
        /// </summary>
        private void PivotTableSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.PivotTable? value)
        {
            // A null PivotTable becomes the JSON literal null and nothing else is written, so the
            // enclosing property or array slot still receives a value.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Utf8JsonWriter writes a null string as the JSON literal null, so a null Id produces
            // "Id": null rather than being skipped.
            writer.WriteString(PropName_Id, value.Id);
            writer.WriteString(PropName_Worksheet, value.Worksheet);
            writer.WriteString(PropName_CellRange, value.CellRange);
            writer.WriteString(PropName_Name, value.Name);
            writer.WriteString(PropName_DataSource, value.DataSource);
            writer.WriteString(PropName_ExternalSource, value.ExternalSource);
            // The DateTime overload of WriteString writes the value as an ISO 8601 string rather
            // than as a number.
            writer.WriteString(PropName_LastRefreshed, value.LastRefreshed);
            writer.WriteString(PropName_LastRefreshedBy, value.LastRefreshedBy);
            // ListStringSerializeHandler is called only in value position, so each list's property
            // name is written first.
            writer.WritePropertyName(PropName_Filters);
            ListStringSerializeHandler(writer, value.Filters);
            writer.WritePropertyName(PropName_Columns);
            ListStringSerializeHandler(writer, value.Columns);
            writer.WritePropertyName(PropName_Rows);
            ListStringSerializeHandler(writer, value.Rows);
            writer.WritePropertyName(PropName_Values);
            ListStringSerializeHandler(writer, value.Values);
            // Closes the object opened above; without it the writer would be left with an
            // unbalanced object.
            writer.WriteEndObject();
        }
        /// <summary>
        /// Builds or fetches the JsonTypeInfo for Query. When
        /// TryGetTypeInfoForRuntimeCustomConverter returns true, its result is used as is and none
        /// of the object metadata below is created.
        /// </summary>
        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Query> Create_Query(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.Query>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Query> jsonTypeInfo))
            {
                // Gathers the creator, property metadata and writer for Query.
                // PropertyMetadataInitializer is a delegate that closes over options and ignores
                // its own argument, so QueryPropInit runs when the library asks for the properties
                // rather than here.
                var objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.Query>
                {
                    // Deserialization creates an empty Query with the parameterless constructor
                    // and then fills it through the QueryPropInit setters; no constructor
                    // parameters are mapped.
                    ObjectCreator = static () => new global::BellaTro.Explore.Model.Objects.Query(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => QueryPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = QuerySerializeHandler
                };

                jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null NumberHandling leaves number handling to the options.
                jsonTypeInfo.NumberHandling = null;
            }
            // On both paths, including a type info returned by the custom-converter check, this
            // context is recorded as the resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Returns Query's eight property entries in the same order QuerySerializeHandler writes
        /// them.
        /// </summary>
        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] QueryPropInit(System.Text.Json.JsonSerializerOptions m)
        {
            // Eight slots: six strings, one QueryType value and one string-to-string dictionary.
            var properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[8];

            // Follows the PivotTablePropInit pattern, with the casts and DeclaringType changed to
            // Query.
            var info0 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Query),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Query)obj).Id,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Query)obj).Id = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null
            };

            properties[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info0);

            var info1 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Query),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Query)obj).Name,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Query)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            };

            properties[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info1);

            var info2 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Query),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Query)obj).GroupName,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Query)obj).GroupName = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "GroupName",
                JsonPropertyName = null
            };

            properties[2] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info2);

            var info3 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Query),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Query)obj).ConnectionName,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Query)obj).ConnectionName = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ConnectionName",
                JsonPropertyName = null
            };

            properties[3] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info3);

            // QueryType is a value type, so its setter has no null-forgiving operator. Its
            // Converter is left null, so its JSON form depends on the options.
            var info4 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.Explore.Model.Objects.QueryType>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Query),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Query)obj).QueryType,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Query)obj).QueryType = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "QueryType",
                JsonPropertyName = null
            };

            properties[4] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info4);

            var info5 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Query),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Query)obj).PowerQuery,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Query)obj).PowerQuery = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PowerQuery",
                JsonPropertyName = null
            };

            properties[5] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info5);

            // PowerQueryItems maps string keys to string values; a JSON null sets the whole
            // dictionary to null.
            var info6 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.Dictionary<string, string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Query),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Query)obj).PowerQueryItems,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Query)obj).PowerQueryItems = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PowerQueryItems",
                JsonPropertyName = null
            };

            properties[6] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info6);

            var info7 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.Query),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.Query)obj).PowerQueryParameterValue,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.Query)obj).PowerQueryParameterValue = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PowerQueryParameterValue",
                JsonPropertyName = null
            };

            properties[7] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(m, info7);
            // Index 7 is the last slot, so the array is full when returned.
            return properties;
        }

        /// <summary>
        /// Writes a Query as one JSON object in QueryPropInit's order. Strings are written
        /// directly, while QueryType and PowerQueryItems are handed to other serializers after
        /// their names are written.
        /// </summary>
        private void QuerySerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.Query? value)
        {
            // As with PivotTable, a null Query becomes the JSON literal null and nothing else is
            // written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Null values among Id, Name, GroupName and ConnectionName come out as JSON null.
            writer.WriteString(PropName_Id, value.Id);
            writer.WriteString(PropName_Name, value.Name);
            writer.WriteString(PropName_GroupName, value.GroupName);
            writer.WriteString(PropName_ConnectionName, value.ConnectionName);
            writer.WritePropertyName(PropName_QueryType);
            // Going through the QueryType type info applies whatever converter the options resolve
            // for that type, instead of a fixed format chosen here.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.QueryType, QueryType);
            writer.WriteString(PropName_PowerQuery, value.PowerQuery);
            writer.WritePropertyName(PropName_PowerQueryItems);
            // DictionaryStringStringSerializeHandler writes the dictionary at the value position
            // opened by the name just written.
            DictionaryStringStringSerializeHandler(writer, value.PowerQueryItems);
            // PowerQueryParameterValue follows the dictionary, matching its index 7 in
            // QueryPropInit.
            writer.WriteString(PropName_PowerQueryParameterValue, value.PowerQueryParameterValue);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Type info for QueryType, looked up from Options and kept in _QueryType so later reads
        /// return the same instance.
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.QueryType> QueryType
        {
            // ??= assigns only while _QueryType is null, so only the first access calls
            // GetTypeInfo. Two threads reading it first at the same moment may both call it, and
            // the later assignment wins.
            get => _QueryType ??= (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.QueryType>)Options.GetTypeInfo(typeof(global::BellaTro.Explore.Model.Objects.QueryType));
        }
    }
}
#pragma warning restore CS1591
