/*
 * Writes the explore model objects as JSON with System.Text.Json, using explicit writer calls and
 * lambda-based property accessors. AnalysisResultSerializeHandler emits a whole analysis as one
 * object, handing each keyed collection, the workbook and the reference list to a per-type handler
 * before appending the totals. Create_CellInfo and Create_Chart build the type metadata the
 * serializer asks this context for, each wiring an object factory, a property initializer and a
 * serialize handler for its type. For CellInfo, the initializer and the handler cover the same
 * eight counters in the same order, so a property added to one belongs in the other too.
 */
#nullable disable
namespace BellaTro.Explore.API.Json
{
    public partial class SourceGenerationContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes one AnalysisResult as a single JSON object with members in a fixed order: Guid,
        /// then thirteen dictionaries plus the workbook (between VbaModules and Worksheets), then
        /// the reference list, then five totals. Nested values come from the matching handler
        /// called right after each property name.
        /// </summary>
        private void AnalysisResultSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.AnalysisResult value)
        {
            // A null analysis becomes the JSON literal null and no members are written, so callers
            // never get an empty object for a missing result.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Guid, value.Guid);

            // WritePropertyName only opens the member, so the handler call that follows must write
            // exactly one JSON value. Otherwise the writer is left holding a name with no value
            // and the next WritePropertyName is rejected.
            writer.WritePropertyName(PropName_Charts);
            DictionaryStringChartSerializeHandler(writer, value.Charts);
        
            writer.WritePropertyName(PropName_ConditionalFormatRules);
            DictionaryStringConditionalFormatRuleSerializeHandler(writer, value.ConditionalFormatRules);
        
            writer.WritePropertyName(PropName_Connections);
            DictionaryStringConnectionSerializeHandler(writer, value.Connections);
        
            writer.WritePropertyName(PropName_DataValidationRules);
            DictionaryStringDataValidationRuleSerializeHandler(writer, value.DataValidationRules);
        
            writer.WritePropertyName(PropName_DefinedNames);
            DictionaryStringDefinedNameSerializeHandler(writer, value.DefinedNames);
        
            writer.WritePropertyName(PropName_ExternalSources);
            DictionaryStringExternalSourceSerializeHandler(writer, value.ExternalSources);
        
            writer.WritePropertyName(PropName_Formulas);
            DictionaryStringUniqueFormulaSerializeHandler(writer, value.Formulas);
        
            writer.WritePropertyName(PropName_Pictures);
            DictionaryStringPictureSerializeHandler(writer, value.Pictures);
        
            writer.WritePropertyName(PropName_PivotTables);
            DictionaryStringPivotTableSerializeHandler(writer, value.PivotTables);
        
            writer.WritePropertyName(PropName_Queries);
            DictionaryStringQuerySerializeHandler(writer, value.Queries);
        
            writer.WritePropertyName(PropName_Tables);
            DictionaryStringTableSerializeHandler(writer, value.Tables);
        
            writer.WritePropertyName(PropName_VbaModules);
            DictionaryStringVbaModuleSerializeHandler(writer, value.VbaModules);
        
            // The workbook is a single object rather than a keyed collection, so it goes through
            // its own handler instead of a Dictionary one.
            writer.WritePropertyName(PropName_Workbook);
            WorkbookSerializeHandler(writer, value.Workbook);
        
            writer.WritePropertyName(PropName_Worksheets);
            DictionaryStringWorksheetSerializeHandler(writer, value.Worksheets);
        
            // References are a list of an interface type, written after all keyed collections. How
            // each element is written is up to ListIReferenceSerializeHandler.
            writer.WritePropertyName(PropName_References);
            ListIReferenceSerializeHandler(writer, value.References);

            // The totals come last, after every nested structure, so a reader streaming the output
            // meets them only at the end of the object.
            writer.WriteNumber(PropName_TotalCells, value.TotalCells);
            writer.WriteNumber(PropName_TotalFormulas, value.TotalFormulas);
            writer.WriteNumber(PropName_TotalObjects, value.TotalObjects);
            writer.WriteNumber(PropName_TotalReferences, value.TotalReferences);
            writer.WriteNumber(PropName_TotalWorksheets, value.TotalWorksheets);
            writer.WriteEndObject();
        }
        /// <summary>
        /// Builds the serializer metadata for CellInfo: how to create one, which properties it has,
        /// and which handler writes it.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.CellInfo> Create_CellInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When this check produces a type info for CellInfo from the options, that info is
            // used as it is. Neither CellInfoPropInit nor CellInfoSerializeHandler is attached in
            // that case.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.CellInfo>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.CellInfo> jsonTypeInfo))
            {
                // ObjectCreator needs CellInfo's parameterless constructor and is what reading
                // JSON uses to make a fresh instance. The property initializer is a lambda
                // capturing options, so CellInfoPropInit runs only when the serializer asks for
                // property metadata, not when this method runs.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.CellInfo>
                {
                    ObjectCreator = static () => new global::BellaTro.Explore.Model.Objects.CellInfo(),
                    PropertyMetadataInitializer = _ => CellInfoPropInit(options),
                    SerializeHandler = CellInfoSerializeHandler
                };

                // CreateObjectInfo binds the creator, initializer and handler to these options, so
                // the result is tied to that options instance.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.CellInfo>(options, objectInfo);
                // No per-type number handling is set, so the counters follow whatever number
                // handling the options carry.
                jsonTypeInfo.NumberHandling = default;
            }

            // Set on both paths, so even an info taken from the converter check reports this
            // context as the resolver it came from.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Builds one property descriptor per CellInfo counter. Slot i holds info i, and the order
        /// matches the order CellInfoSerializeHandler writes them.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CellInfoPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The array length is fixed at eight. A new CellInfo property needs both a larger
            // array and a new slot, or the extra assignment throws IndexOutOfRangeException.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[8];

            // Each descriptor follows the same template: a public non-virtual int property with no
            // custom converter. The getter and setter cast the boxed object back to CellInfo.
            // Because JsonPropertyName is null, the C# name is used, subject to any naming policy
            // in the options.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.CellInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).TotalCellCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).TotalCellCount = value,
                PropertyName = "TotalCellCount",
                JsonPropertyName = null
            };
            // CreatePropertyInfo combines the values with the options to give the runtime
            // descriptor used when reading or writing that property.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.CellInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).DataCellCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).DataCellCount = value,
                PropertyName = "DataCellCount",
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.CellInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).FormulaCellCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).FormulaCellCount = value,
                PropertyName = "FormulaCellCount",
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.CellInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).BooleanCellCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).BooleanCellCount = value,
                PropertyName = "BooleanCellCount",
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.CellInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).DateTimeCellCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).DateTimeCellCount = value,
                PropertyName = "DateTimeCellCount",
                JsonPropertyName = null
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.CellInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).ErrorCellCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).ErrorCellCount = value,
                PropertyName = "ErrorCellCount",
                JsonPropertyName = null
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.CellInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).NumericCellCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).NumericCellCount = value,
                PropertyName = "NumericCellCount",
                JsonPropertyName = null
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::BellaTro.Explore.Model.Objects.CellInfo),
                Converter = null,
                Getter = static obj => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).TextCellCount,
                Setter = static (obj, value) => ((global::BellaTro.Explore.Model.Objects.CellInfo)obj).TextCellCount = value,
                PropertyName = "TextCellCount",
                JsonPropertyName = null
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

            // The caller receives all eight descriptors with no empty slots, since every index
            // from 0 to 7 is assigned above.
            return properties;
        }

        /// <summary>
        /// Writes a CellInfo as an object of eight integer members, using the PropName_ names in
        /// the same order as the metadata. Zeros are not skipped: a CellInfo with TotalCellCount 5,
        /// NumericCellCount 3, TextCellCount 2 and nothing else set yields eight members, five of
        /// them 0.
        /// </summary>
        private void CellInfoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::BellaTro.Explore.Model.Objects.CellInfo value)
        {
            // Null becomes the JSON literal null, matching how AnalysisResultSerializeHandler
            // treats a null analysis.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Every member is written with WriteNumber and no null checks, since all eight
            // counters are int values.
            writer.WriteStartObject();
            writer.WriteNumber(PropName_TotalCellCount, value.TotalCellCount);
            writer.WriteNumber(PropName_DataCellCount, value.DataCellCount);
            writer.WriteNumber(PropName_FormulaCellCount, value.FormulaCellCount);
            writer.WriteNumber(PropName_BooleanCellCount, value.BooleanCellCount);
            writer.WriteNumber(PropName_DateTimeCellCount, value.DateTimeCellCount);
            writer.WriteNumber(PropName_ErrorCellCount, value.ErrorCellCount);
            writer.WriteNumber(PropName_NumericCellCount, value.NumericCellCount);
            writer.WriteNumber(PropName_TextCellCount, value.TextCellCount);
            writer.WriteEndObject();
        }
        /// <summary>
        /// Builds the Chart metadata the same way Create_CellInfo does for CellInfo. ChartPropInit
        /// supplies the property list lazily, and ChartSerializeHandler writes the object.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Chart> Create_Chart(global::System.Text.Json.JsonSerializerOptions options)
        {
            // As with CellInfo, a type info produced by this check takes precedence, and the Chart
            // initializer and handler are not attached.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::BellaTro.Explore.Model.Objects.Chart>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::BellaTro.Explore.Model.Objects.Chart> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::BellaTro.Explore.Model.Objects.Chart>
                {
                    ObjectCreator = static () => new global::BellaTro.Explore.Model.Objects.Chart(),
                    PropertyMetadataInitializer = _ => ChartPropInit(options),
                    SerializeHandler = ChartSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::BellaTro.Explore.Model.Objects.Chart>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            // Set on both paths, so any Chart info returned here names this context as its
            // originating resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
