/*
 * Builds System.Text.Json metadata and direct writer routines for a worksheet model and for
 * several dictionary and list types, so these values can be serialized and read back without
 * reflection. Each Create_ method first lets a converter registered on the options take over.
 * Otherwise it describes the type to JsonMetadataServices and marks this context as the resolver
 * the result came from. Types that have a serialize handler also get a routine that walks the
 * value and writes tokens straight to a Utf8JsonWriter. It calls sibling handlers for nested lists
 * and objects, so one call writes the whole object tree. The public properties cache the type info
 * that Options resolves for their dictionary types.
 */
namespace BellaTro.RiskFinder.API.Json
{
    public partial class SourceGenerationContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns the type info for Worksheet. It carries two paths: the property list, used for
        /// reading and for metadata-driven writing, and WorksheetSerializeHandler, a direct writer
        /// the serializer can use instead when writing. The options passed in are captured by the
        /// property initializer lambda, so the property infos are built against the same options as
        /// the object info.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet> Create_Worksheet(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When the options already hold a converter for Worksheet, this helper returns type
            // info built around that converter and the whole metadata block below is skipped. A
            // custom converter therefore takes precedence over both the property list and the
            // direct writer.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet>
                {
                    // Deserialization creates an empty Worksheet through its parameterless
                    // constructor and then fills it through the property Setters. No constructor
                    // parameters are described, which is why both parameterized-constructor
                    // entries are null.
                    ObjectCreator = static () => new global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => WorksheetPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = WorksheetSerializeHandler
                };

                // No number handling override is set for Worksheet, so number handling comes from
                // the options as a whole.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both branches, including the custom-converter one, so every type info this
            // method returns reports this context as its source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Describes the six public Worksheet properties in declaration order, each with a typed
        /// getter and setter that cast the boxed object back to Worksheet. The array size is fixed
        /// at 6 and must match the number of infoN blocks. An added property needs a larger array,
        /// a new block and a matching write in the handler.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] WorksheetPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[6];

            // The same field pattern repeats for all six entries. The declaring type is Worksheet,
            // no converter override, no ignore condition, no extension data, and no
            // JsonPropertyName. With no JsonPropertyName, the JSON name is taken from PropertyName
            // and the options' naming policy.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).Id,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).Id = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null
            };

            // CreatePropertyInfo binds the values to the options. This is where a converter for
            // int is looked up, because Converter is left null above.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).Name,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).Name = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).Index,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).Index = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Index",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).IsHidden,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).IsHidden = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsHidden",
                JsonPropertyName = null
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info3);

            // Inspections is a List of InspectionFindings. Its JSON form is decided by that list
            // type's own metadata, not here. The setter replaces the whole list rather than adding
            // to an existing one.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Inspections.InspectionFindings>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).Inspections,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).Inspections = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Inspections",
                JsonPropertyName = null
            };

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Inspections.InspectionFindings>>(options, info4);

            // FindingSummary is a nested object. It is read and written through the FindingSummary
            // type info, which the options resolve when this property info is created.
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::BellaTro.RiskFinder.Model.Findings.FindingSummary>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet),
                Converter = null,
                Getter = static obj => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).FindingSummary,
                Setter = static (obj, value) => ((global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet)obj).FindingSummary = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FindingSummary",
                JsonPropertyName = null
            };

            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::BellaTro.RiskFinder.Model.Findings.FindingSummary>(options, info5);
            // Index i of the array corresponds to infoi, so the order here is Id, Name, Index,
            // IsHidden, Inspections, FindingSummary.
            return properties;
        }

        /// <summary>
        /// Writes one Worksheet as a JSON object in the fixed order Id, Name, Index, IsHidden,
        /// Inspections, FindingSummary, using the preencoded PropName_ names. It does not consult
        /// the property metadata, so renaming or reordering must be done in both places.
        /// </summary>
        private void WorksheetSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.RiskFinder.Model.Spreadsheet.Worksheet value)
        {
            // A null worksheet becomes the JSON literal null instead of an object. The same guard
            // opens every handler in this document, so a null at any level in a tree of these
            // types writes null.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // The two scalar writes below combine the name and the value in one call. The nested
            // values further down need their name written first, because their handlers emit a
            // complete array or object on their own.
            writer.WriteStartObject();
            writer.WriteNumber(PropName_Id, value.Id);
            // For a null Name, WriteString writes a JSON null value under the name rather than
            // skipping the property.
            writer.WriteString(PropName_Name, value.Name);
            writer.WriteNumber(PropName_Index, value.Index);
            writer.WriteBoolean(PropName_IsHidden, value.IsHidden);
            // The name must go out before ListInspectionFindingsSerializeHandler runs, since that
            // handler starts its own array or writes null. Writing the value first would leave the
            // writer in an invalid state.
            writer.WritePropertyName(PropName_Inspections);
            ListInspectionFindingsSerializeHandler(writer, value.Inspections);
            writer.WritePropertyName(PropName_FindingSummary);
            FindingSummarySerializeHandler(writer, value.FindingSummary!);
            writer.WriteEndObject();
        }


        /// <summary>
        /// Type info for Dictionary&lt;int, PromptSuggestion&gt;. The first read asks Options for
        /// the info and stores it in the backing field, and later reads return the stored value
        /// without a lookup.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>> DictionaryInt32PromptSuggestion => _DictionaryInt32PromptSuggestion ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>));
        /// <summary>
        /// Unlike the string-keyed dictionaries below, this collection has no direct handler.
        /// Writing therefore goes through the library's dictionary converter, which writes each int
        /// key as a JSON property name string, for example key 7 becomes "7", and parses it back to
        /// an int on read.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>> Create_DictionaryInt32PromptSuggestion(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>>
                {
                    // ObjectCreator gives the reader an empty dictionary to add entries to.
                    // Duplicate keys in the input are handled by the library's dictionary
                    // converter, not by code here.
                    ObjectCreator = static () => new global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>, int, global::BellaTro.RiskFinder.Model.Findings.PromptSuggestion>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Cached type info for Dictionary&lt;int, string&gt;. It works like the PromptSuggestion
        /// property: resolve through Options once, then reuse the field.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, string>> DictionaryInt32String => _DictionaryInt32String ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, string>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.Dictionary<int, string>));
        /// <summary>
        /// Same shape as the int-keyed dictionary above. There is no serialize handler, so both
        /// reading and writing use the library converter, and int keys appear as numeric strings in
        /// JSON.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, string>> Create_DictionaryInt32String(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.Dictionary<int, string>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<int, string>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.Dictionary<int, string>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.Dictionary<int, string>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<int, string>, int, string>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Type info for Dictionary&lt;string, DateTime&gt;. It pairs the standard dictionary
        /// metadata, used for reading, with DictionaryStringDateTimeSerializeHandler for writing.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, global::System.DateTime>> Create_DictionaryStringDateTime(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.Dictionary<string, global::System.DateTime>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, global::System.DateTime>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.Dictionary<string, global::System.DateTime>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.Dictionary<string, global::System.DateTime>(),
                    SerializeHandler = DictionaryStringDateTimeSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<string, global::System.DateTime>, string, global::System.DateTime>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes the dictionary as one JSON object, with each key used verbatim as the property
        /// name and each DateTime as a string value.
        /// </summary>
        private void DictionaryStringDateTimeSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.Dictionary<string, global::System.DateTime> value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // Entries come out in the dictionary's enumeration order, so no key sorting should be
            // assumed. An empty dictionary produces {}.
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::System.DateTime> entry in value)
            {
                // This Utf8JsonWriter overload formats the DateTime as an ISO 8601 string. The key
                // is written as given, with no naming policy applied.
                writer.WriteString(entry.Key, entry.Value);
            }

            writer.WriteEndObject();
        }
        /// <summary>
        /// Type info for Dictionary&lt;string, string&gt;. Reading uses the library dictionary
        /// converter, and writing uses DictionaryStringStringSerializeHandler.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, string>> Create_DictionaryStringString(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.Dictionary<string, string>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, string>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.Dictionary<string, string>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.Dictionary<string, string>(),
                    SerializeHandler = DictionaryStringStringSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<string, string>, string, string>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes the dictionary as a flat JSON object of string properties. For example, entries
        /// a→"x" and b→null produce {"a":"x","b":null}.
        /// </summary>
        private void DictionaryStringStringSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.Dictionary<string, string> value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            foreach (global::System.Collections.Generic.KeyValuePair<string, string> entry in value)
            {
                // A null entry value is written as a JSON null rather than dropped, so the key
                // stays present in the output.
                writer.WriteString(entry.Key, entry.Value);
            }

            writer.WriteEndObject();
        }

        /// <summary>
        /// Type info for List&lt;VbaModule&gt;. CreateListInfo handles reading element by element,
        /// and ListVbaModuleSerializeHandler handles writing.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Analysis.Model.VbaModule>> Create_ListVbaModule(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Analysis.Model.VbaModule>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Analysis.Model.VbaModule>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Analysis.Model.VbaModule>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Analysis.Model.VbaModule>(),
                    SerializeHandler = ListVbaModuleSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Analysis.Model.VbaModule>, global::BellaTro.RiskFinder.Analysis.Model.VbaModule>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes the list as a JSON array. Each element is delegated to VbaModuleSerializeHandler,
        /// so the element format is defined there.
        /// </summary>
        private void ListVbaModuleSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Analysis.Model.VbaModule> value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            // An index loop keeps the list order in the array. A list with zero items produces [],
            // which differs from the null written for a null list.
            for (int i = 0; i < value.Count; i++)
            {
                VbaModuleSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Type info for List&lt;Category&gt;. It follows the same pattern as the VbaModule list:
        /// library metadata for reading, ListCategorySerializeHandler for writing.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.Category>> Create_ListCategory(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.Category>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.Category>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.Category>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.Category>(),
                    SerializeHandler = ListCategorySerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.Category>, global::BellaTro.RiskFinder.Model.Categories.Category>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes a JSON array with one entry per Category, in list order. Each element is written
        /// by CategorySerializeHandler, and an empty list gives [].
        /// </summary>
        private void ListCategorySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.Category> value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                CategorySerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Type info for List&lt;CategoryInspections&gt;. It follows the same pattern again, with
        /// ListCategoryInspectionsSerializeHandler as the direct writer.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.CategoryInspections>> Create_ListCategoryInspections(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.CategoryInspections>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.CategoryInspections>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.CategoryInspections>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.CategoryInspections>(),
                    SerializeHandler = ListCategoryInspectionsSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.CategoryInspections>, global::BellaTro.RiskFinder.Model.Categories.CategoryInspections>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes a JSON array of CategoryInspections in list order. A null list yields null, and
        /// an empty list yields [].
        /// </summary>
        private void ListCategoryInspectionsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::BellaTro.RiskFinder.Model.Categories.CategoryInspections> value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                // Each element's object shape, and how a null element is written, is decided by
                // CategoryInspectionsSerializeHandler.
                CategoryInspectionsSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
    }
}
