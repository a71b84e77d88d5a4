/*
 * Builds System.Text.Json type metadata for the export, initialize and restore request and
 * response models, so each can be read and written with explicit constructor, getter and setter
 * delegates. Each Create_ method first asks TryGetTypeInfoForRuntimeCustomConverter for a type
 * info. Only when that fails does it build object metadata from three parts: a constructor lambda,
 * a lazily called property initializer (the ...PropInit method) and a serialize handler that
 * writes JSON directly. The PropInit arrays and the serialize handlers list the same properties in
 * the same order, so adding, removing or renaming a property means editing both.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Categories;
using BellaTro.RiskFinder.Model.Inspections;

namespace BellaTro.RiskFinder.API.Json
{
    public partial class SourceGenerationContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns the JsonTypeInfo for ExportRequest under the given options. When deserializing
        /// with this metadata, the library creates an empty ExportRequest and then assigns each
        /// JSON property through the setters defined in ExportRequestPropInit.
        /// </summary>
        private JsonTypeInfo<ExportRequest> Create_ExportRequest(JsonSerializerOptions serializerOptions)
        {
            // The PropertyMetadataInitializer lambda below captures this local, so property
            // metadata is built against the same options instance the type info belongs to.
            JsonSerializerOptions options = serializerOptions;
            // If a type info comes back here, it is used unchanged and none of the object metadata
            // below is built for ExportRequest.
            if (!TryGetTypeInfoForRuntimeCustomConverter<ExportRequest>(options, out var jsonTypeInfo))
            {
                // ObjectCreator needs a parameterless ExportRequest constructor. The context
                // argument of the initializer lambda is ignored, and the property list is built
                // only when the library asks for it. SerializeHandler is a direct writer the
                // library may use instead of walking the property metadata.
                JsonObjectInfoValues<ExportRequest> objectInfo = new JsonObjectInfoValues<ExportRequest>
                {
                    ObjectCreator = () => new ExportRequest(),
                    PropertyMetadataInitializer = (JsonSerializerContext _) => ExportRequestPropInit(options),
                    SerializeHandler = ExportRequestSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Null means the type adds no number-handling override of its own, so the options'
                // setting applies to its properties.
                jsonTypeInfo.NumberHandling = null;
            }

            // This runs in both branches, so the result is attributed to this context even when it
            // came from the converter lookup.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds one JsonPropertyInfo per ExportRequest property: Destination, FindingStatuses,
        /// FindingNotes, InspectionNotes, in slots 0 to 3. The array size must match the number of
        /// slots filled below. This order matches the order ExportRequestSerializeHandler writes
        /// in.
        /// </summary>
        private static JsonPropertyInfo[] ExportRequestPropInit(JsonSerializerOptions serializerOptions)
        {
            JsonPropertyInfo[] obj = new JsonPropertyInfo[4]
            {
            null,
            null,
            null,
            null
            };
            JsonPropertyInfoValues<string> jsonPropertyInfoValues = new JsonPropertyInfoValues<string>();
            jsonPropertyInfoValues.IsProperty = true;
            jsonPropertyInfoValues.IsPublic = true;
            jsonPropertyInfoValues.IsVirtual = false;
            jsonPropertyInfoValues.DeclaringType = typeof(ExportRequest);
            jsonPropertyInfoValues.Converter = null;
            // The getter casts its object argument. Passing anything but an ExportRequest throws
            // InvalidCastException rather than returning null.
            jsonPropertyInfoValues.Getter = (object obj) => ((ExportRequest)obj).Destination;
            jsonPropertyInfoValues.Setter = delegate (object obj, string value)
            {
                ((ExportRequest)obj).Destination = value;
            };
            // Null leaves skipping of this property to the options' default ignore condition when
            // serializing through metadata.
            jsonPropertyInfoValues.IgnoreCondition = null;
            jsonPropertyInfoValues.HasJsonInclude = false;
            jsonPropertyInfoValues.IsExtensionData = false;
            jsonPropertyInfoValues.NumberHandling = null;
            // PropertyName is the CLR member name. Because JsonPropertyName is null on the next
            // line, no explicit JSON name is set and the wire name is derived from this one under
            // the options' naming policy.
            jsonPropertyInfoValues.PropertyName = "Destination";
            jsonPropertyInfoValues.JsonPropertyName = null;
            obj[0] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues);
            // For a Dictionary<string, string>, each key becomes a JSON property name and each
            // value a JSON string, giving a nested object such as {"a":"open"}.
            JsonPropertyInfoValues<Dictionary<string, string>> jsonPropertyInfoValues2 = new JsonPropertyInfoValues<Dictionary<string, string>>();
            jsonPropertyInfoValues2.IsProperty = true;
            jsonPropertyInfoValues2.IsPublic = true;
            jsonPropertyInfoValues2.IsVirtual = false;
            jsonPropertyInfoValues2.DeclaringType = typeof(ExportRequest);
            jsonPropertyInfoValues2.Converter = null;
            jsonPropertyInfoValues2.Getter = (object obj) => ((ExportRequest)obj).FindingStatuses;
            jsonPropertyInfoValues2.Setter = delegate (object obj, Dictionary<string, string> value)
            {
                ((ExportRequest)obj).FindingStatuses = value;
            };
            jsonPropertyInfoValues2.IgnoreCondition = null;
            jsonPropertyInfoValues2.HasJsonInclude = false;
            jsonPropertyInfoValues2.IsExtensionData = false;
            jsonPropertyInfoValues2.NumberHandling = null;
            jsonPropertyInfoValues2.PropertyName = "FindingStatuses";
            jsonPropertyInfoValues2.JsonPropertyName = null;
            obj[1] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues2);
            // Same shape as slot 1, but bound to FindingNotes. A setter wired to the wrong
            // property here would silently swap data between the two dictionaries.
            JsonPropertyInfoValues<Dictionary<string, string>> jsonPropertyInfoValues3 = new JsonPropertyInfoValues<Dictionary<string, string>>();
            jsonPropertyInfoValues3.IsProperty = true;
            jsonPropertyInfoValues3.IsPublic = true;
            jsonPropertyInfoValues3.IsVirtual = false;
            jsonPropertyInfoValues3.DeclaringType = typeof(ExportRequest);
            jsonPropertyInfoValues3.Converter = null;
            jsonPropertyInfoValues3.Getter = (object obj) => ((ExportRequest)obj).FindingNotes;
            jsonPropertyInfoValues3.Setter = delegate (object obj, Dictionary<string, string> value)
            {
                ((ExportRequest)obj).FindingNotes = value;
            };
            jsonPropertyInfoValues3.IgnoreCondition = null;
            jsonPropertyInfoValues3.HasJsonInclude = false;
            jsonPropertyInfoValues3.IsExtensionData = false;
            jsonPropertyInfoValues3.NumberHandling = null;
            jsonPropertyInfoValues3.PropertyName = "FindingNotes";
            jsonPropertyInfoValues3.JsonPropertyName = null;
            obj[2] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues3);
            // Slot 3, the last one. A fifth property would need the array at the top of this
            // method enlarged to 5.
            JsonPropertyInfoValues<Dictionary<string, string>> jsonPropertyInfoValues4 = new JsonPropertyInfoValues<Dictionary<string, string>>();
            jsonPropertyInfoValues4.IsProperty = true;
            jsonPropertyInfoValues4.IsPublic = true;
            jsonPropertyInfoValues4.IsVirtual = false;
            jsonPropertyInfoValues4.DeclaringType = typeof(ExportRequest);
            jsonPropertyInfoValues4.Converter = null;
            jsonPropertyInfoValues4.Getter = (object obj) => ((ExportRequest)obj).InspectionNotes;
            jsonPropertyInfoValues4.Setter = delegate (object obj, Dictionary<string, string> value)
            {
                ((ExportRequest)obj).InspectionNotes = value;
            };
            jsonPropertyInfoValues4.IgnoreCondition = null;
            jsonPropertyInfoValues4.HasJsonInclude = false;
            jsonPropertyInfoValues4.IsExtensionData = false;
            jsonPropertyInfoValues4.NumberHandling = null;
            jsonPropertyInfoValues4.PropertyName = "InspectionNotes";
            jsonPropertyInfoValues4.JsonPropertyName = null;
            obj[3] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues4);
            return obj;
        }

        /// <summary>
        /// Writes an ExportRequest in one pass. A null instance becomes the JSON literal null.
        /// Otherwise it writes an object with all four properties in fixed order, taking names from
        /// the PropName_ members rather than from the property metadata, and applying no ignore
        /// conditions.
        /// </summary>
        private void ExportRequestSerializeHandler(Utf8JsonWriter writer, ExportRequest value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Utf8JsonWriter.WriteString writes JSON null when the string is null, so a missing
            // Destination still appears as a property with a null value.
            writer.WriteString(PropName_Destination, value.Destination);
            // Only the name is written here, because DictionaryStringStringSerializeHandler writes
            // just the value for the dictionary at the writer's current position.
            writer.WritePropertyName(PropName_FindingStatuses);
            DictionaryStringStringSerializeHandler(writer, value.FindingStatuses);
            writer.WritePropertyName(PropName_FindingNotes);
            DictionaryStringStringSerializeHandler(writer, value.FindingNotes);
            writer.WritePropertyName(PropName_InspectionNotes);
            DictionaryStringStringSerializeHandler(writer, value.InspectionNotes);
            // Closes the object opened above. The start and end calls must stay paired, or the
            // writer produces invalid JSON or throws.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Same pattern as Create_ExportRequest, applied to ExportResponse. Deserialization
        /// constructs an empty ExportResponse and fills Message and Path through the setters in
        /// ExportResponsePropInit.
        /// </summary>
        private JsonTypeInfo<ExportResponse> Create_ExportResponse(JsonSerializerOptions serializerOptions)
        {
            JsonSerializerOptions options = serializerOptions;
            // A type info returned by the converter lookup takes precedence, and the object
            // metadata below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<ExportResponse>(options, out var jsonTypeInfo))
            {
                JsonObjectInfoValues<ExportResponse> objectInfo = new JsonObjectInfoValues<ExportResponse>
                {
                    ObjectCreator = () => new ExportResponse(),
                    PropertyMetadataInitializer = (JsonSerializerContext _) => ExportResponsePropInit(options),
                    SerializeHandler = ExportResponseSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on either branch so the returned type info always reports this context as its
            // source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Two properties, Message in slot 0 and Path in slot 1, matching the order
        /// ExportResponseSerializeHandler writes them in.
        /// </summary>
        private static JsonPropertyInfo[] ExportResponsePropInit(JsonSerializerOptions serializerOptions)
        {
            JsonPropertyInfo[] obj = new JsonPropertyInfo[2]
            {
            null,
            null
            };
            JsonPropertyInfoValues<string> jsonPropertyInfoValues = new JsonPropertyInfoValues<string>();
            jsonPropertyInfoValues.IsProperty = true;
            jsonPropertyInfoValues.IsPublic = true;
            jsonPropertyInfoValues.IsVirtual = false;
            jsonPropertyInfoValues.DeclaringType = typeof(ExportResponse);
            jsonPropertyInfoValues.Converter = null;
            // The cast to ExportResponse fails with InvalidCastException for any other object
            // type.
            jsonPropertyInfoValues.Getter = (object obj) => ((ExportResponse)obj).Message;
            jsonPropertyInfoValues.Setter = delegate (object obj, string value)
            {
                ((ExportResponse)obj).Message = value;
            };
            jsonPropertyInfoValues.IgnoreCondition = null;
            jsonPropertyInfoValues.HasJsonInclude = false;
            jsonPropertyInfoValues.IsExtensionData = false;
            jsonPropertyInfoValues.NumberHandling = null;
            jsonPropertyInfoValues.PropertyName = "Message";
            jsonPropertyInfoValues.JsonPropertyName = null;
            obj[0] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues);
            // Slot 1 describes Path. Both properties are strings, so only the getter, setter and
            // name differ from slot 0.
            JsonPropertyInfoValues<string> jsonPropertyInfoValues2 = new JsonPropertyInfoValues<string>();
            jsonPropertyInfoValues2.IsProperty = true;
            jsonPropertyInfoValues2.IsPublic = true;
            jsonPropertyInfoValues2.IsVirtual = false;
            jsonPropertyInfoValues2.DeclaringType = typeof(ExportResponse);
            jsonPropertyInfoValues2.Converter = null;
            jsonPropertyInfoValues2.Getter = (object obj) => ((ExportResponse)obj).Path;
            jsonPropertyInfoValues2.Setter = delegate (object obj, string value)
            {
                ((ExportResponse)obj).Path = value;
            };
            jsonPropertyInfoValues2.IgnoreCondition = null;
            jsonPropertyInfoValues2.HasJsonInclude = false;
            jsonPropertyInfoValues2.IsExtensionData = false;
            jsonPropertyInfoValues2.NumberHandling = null;
            jsonPropertyInfoValues2.PropertyName = "Path";
            jsonPropertyInfoValues2.JsonPropertyName = null;
            obj[1] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues2);
            return obj;
        }

        /// <summary>
        /// Writes null for a null response. Otherwise it writes an object holding exactly Message
        /// and Path, each as a JSON string or null.
        /// </summary>
        private void ExportResponseSerializeHandler(Utf8JsonWriter writer, ExportResponse value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Both properties always appear. A null Message is written as {"...":null} rather than
            // being dropped.
            writer.WriteString(PropName_Message, value.Message);
            writer.WriteString(PropName_Path, value.Path);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Builds metadata for InitializeResponse, the largest model here, with six properties of
        /// mixed types. It follows the same converter-first pattern as the other Create_ methods.
        /// </summary>
        private JsonTypeInfo<InitializeResponse> Create_InitializeResponse(JsonSerializerOptions serializerOptions)
        {
            JsonSerializerOptions options = serializerOptions;
            // When the lookup succeeds, its type info is returned with no object creator, property
            // initializer or serialize handler from this method.
            if (!TryGetTypeInfoForRuntimeCustomConverter<InitializeResponse>(options, out var jsonTypeInfo))
            {
                JsonObjectInfoValues<InitializeResponse> objectInfo = new JsonObjectInfoValues<InitializeResponse>
                {
                    ObjectCreator = () => new InitializeResponse(),
                    PropertyMetadataInitializer = (JsonSerializerContext _) => InitializeResponsePropInit(options),
                    SerializeHandler = InitializeResponseSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Applied on both branches so the result is attributed to this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Describes six properties in slots 0 to 5: ApiVersion, LicenseValid, LicenseMessage,
        /// Categories, Inspections and SavedFiles. The same order is used by
        /// InitializeResponseSerializeHandler.
        /// </summary>
        private static JsonPropertyInfo[] InitializeResponsePropInit(JsonSerializerOptions serializerOptions)
        {
            JsonPropertyInfo[] obj = new JsonPropertyInfo[6]
            {
            null,
            null,
            null,
            null,
            null,
            null
            };
            JsonPropertyInfoValues<string> jsonPropertyInfoValues = new JsonPropertyInfoValues<string>();
            jsonPropertyInfoValues.IsProperty = true;
            jsonPropertyInfoValues.IsPublic = true;
            jsonPropertyInfoValues.IsVirtual = false;
            jsonPropertyInfoValues.DeclaringType = typeof(InitializeResponse);
            jsonPropertyInfoValues.Converter = null;
            jsonPropertyInfoValues.Getter = (object obj) => ((InitializeResponse)obj).ApiVersion;
            jsonPropertyInfoValues.Setter = delegate (object obj, string value)
            {
                ((InitializeResponse)obj).ApiVersion = value;
            };
            jsonPropertyInfoValues.IgnoreCondition = null;
            jsonPropertyInfoValues.HasJsonInclude = false;
            jsonPropertyInfoValues.IsExtensionData = false;
            jsonPropertyInfoValues.NumberHandling = null;
            jsonPropertyInfoValues.PropertyName = "ApiVersion";
            jsonPropertyInfoValues.JsonPropertyName = null;
            obj[0] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues);
            // LicenseValid is a bool, so its getter boxes the value and the setter takes a plain
            // bool. There is no null case for this property.
            JsonPropertyInfoValues<bool> jsonPropertyInfoValues2 = new JsonPropertyInfoValues<bool>();
            jsonPropertyInfoValues2.IsProperty = true;
            jsonPropertyInfoValues2.IsPublic = true;
            jsonPropertyInfoValues2.IsVirtual = false;
            jsonPropertyInfoValues2.DeclaringType = typeof(InitializeResponse);
            jsonPropertyInfoValues2.Converter = null;
            jsonPropertyInfoValues2.Getter = (object obj) => ((InitializeResponse)obj).LicenseValid;
            jsonPropertyInfoValues2.Setter = delegate (object obj, bool value)
            {
                ((InitializeResponse)obj).LicenseValid = value;
            };
            jsonPropertyInfoValues2.IgnoreCondition = null;
            jsonPropertyInfoValues2.HasJsonInclude = false;
            jsonPropertyInfoValues2.IsExtensionData = false;
            jsonPropertyInfoValues2.NumberHandling = null;
            jsonPropertyInfoValues2.PropertyName = "LicenseValid";
            jsonPropertyInfoValues2.JsonPropertyName = null;
            obj[1] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues2);
            JsonPropertyInfoValues<string> jsonPropertyInfoValues3 = new JsonPropertyInfoValues<string>();
            jsonPropertyInfoValues3.IsProperty = true;
            jsonPropertyInfoValues3.IsPublic = true;
            jsonPropertyInfoValues3.IsVirtual = false;
            jsonPropertyInfoValues3.DeclaringType = typeof(InitializeResponse);
            jsonPropertyInfoValues3.Converter = null;
            jsonPropertyInfoValues3.Getter = (object obj) => ((InitializeResponse)obj).LicenseMessage;
            jsonPropertyInfoValues3.Setter = delegate (object obj, string value)
            {
                ((InitializeResponse)obj).LicenseMessage = value;
            };
            jsonPropertyInfoValues3.IgnoreCondition = null;
            jsonPropertyInfoValues3.HasJsonInclude = false;
            jsonPropertyInfoValues3.IsExtensionData = false;
            jsonPropertyInfoValues3.NumberHandling = null;
            jsonPropertyInfoValues3.PropertyName = "LicenseMessage";
            jsonPropertyInfoValues3.JsonPropertyName = null;
            obj[2] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues3);
            // Categories is a List<Category>. Metadata for Category itself is resolved through the
            // options when this property is used, not here.
            JsonPropertyInfoValues<List<Category>> jsonPropertyInfoValues4 = new JsonPropertyInfoValues<List<Category>>();
            jsonPropertyInfoValues4.IsProperty = true;
            jsonPropertyInfoValues4.IsPublic = true;
            jsonPropertyInfoValues4.IsVirtual = false;
            jsonPropertyInfoValues4.DeclaringType = typeof(InitializeResponse);
            jsonPropertyInfoValues4.Converter = null;
            jsonPropertyInfoValues4.Getter = (object obj) => ((InitializeResponse)obj).Categories;
            jsonPropertyInfoValues4.Setter = delegate (object obj, List<Category> value)
            {
                ((InitializeResponse)obj).Categories = value;
            };
            jsonPropertyInfoValues4.IgnoreCondition = null;
            jsonPropertyInfoValues4.HasJsonInclude = false;
            jsonPropertyInfoValues4.IsExtensionData = false;
            jsonPropertyInfoValues4.NumberHandling = null;
            jsonPropertyInfoValues4.PropertyName = "Categories";
            jsonPropertyInfoValues4.JsonPropertyName = null;
            obj[3] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues4);
            // Inspections works like Categories, with Inspection elements written as a JSON array.
            JsonPropertyInfoValues<List<Inspection>> jsonPropertyInfoValues5 = new JsonPropertyInfoValues<List<Inspection>>();
            jsonPropertyInfoValues5.IsProperty = true;
            jsonPropertyInfoValues5.IsPublic = true;
            jsonPropertyInfoValues5.IsVirtual = false;
            jsonPropertyInfoValues5.DeclaringType = typeof(InitializeResponse);
            jsonPropertyInfoValues5.Converter = null;
            jsonPropertyInfoValues5.Getter = (object obj) => ((InitializeResponse)obj).Inspections;
            jsonPropertyInfoValues5.Setter = delegate (object obj, List<Inspection> value)
            {
                ((InitializeResponse)obj).Inspections = value;
            };
            jsonPropertyInfoValues5.IgnoreCondition = null;
            jsonPropertyInfoValues5.HasJsonInclude = false;
            jsonPropertyInfoValues5.IsExtensionData = false;
            jsonPropertyInfoValues5.NumberHandling = null;
            jsonPropertyInfoValues5.PropertyName = "Inspections";
            jsonPropertyInfoValues5.JsonPropertyName = null;
            obj[4] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues5);
            // SavedFiles maps string keys to DateTime values, so it appears as a JSON object whose
            // values are DateTime strings.
            JsonPropertyInfoValues<Dictionary<string, DateTime>> jsonPropertyInfoValues6 = new JsonPropertyInfoValues<Dictionary<string, DateTime>>();
            jsonPropertyInfoValues6.IsProperty = true;
            jsonPropertyInfoValues6.IsPublic = true;
            jsonPropertyInfoValues6.IsVirtual = false;
            jsonPropertyInfoValues6.DeclaringType = typeof(InitializeResponse);
            jsonPropertyInfoValues6.Converter = null;
            jsonPropertyInfoValues6.Getter = (object obj) => ((InitializeResponse)obj).SavedFiles;
            jsonPropertyInfoValues6.Setter = delegate (object obj, Dictionary<string, DateTime> value)
            {
                ((InitializeResponse)obj).SavedFiles = value;
            };
            jsonPropertyInfoValues6.IgnoreCondition = null;
            jsonPropertyInfoValues6.HasJsonInclude = false;
            jsonPropertyInfoValues6.IsExtensionData = false;
            jsonPropertyInfoValues6.NumberHandling = null;
            jsonPropertyInfoValues6.PropertyName = "SavedFiles";
            jsonPropertyInfoValues6.JsonPropertyName = null;
            obj[5] = JsonMetadataServices.CreatePropertyInfo(serializerOptions, jsonPropertyInfoValues6);
            return obj;
        }

        /// <summary>
        /// Writes an InitializeResponse in one pass: null for a null instance, otherwise scalar
        /// fields first, then the two lists and the dictionary, each through its own handler after
        /// its property name.
        /// </summary>
        private void InitializeResponseSerializeHandler(Utf8JsonWriter writer, InitializeResponse value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_ApiVersion, value.ApiVersion);
            // WriteBoolean emits the literal true or false. Because bool cannot be null, this is
            // the one property here that is never null.
            writer.WriteBoolean(PropName_LicenseValid, value.LicenseValid);
            // A null LicenseMessage is written as JSON null, the same as for ApiVersion above.
            writer.WriteString(PropName_LicenseMessage, value.LicenseMessage);
            writer.WritePropertyName(PropName_Categories);
            // ListCategorySerializeHandler receives value.Categories as is, so what a null list
            // produces depends on that handler.
            ListCategorySerializeHandler(writer, value.Categories);
            writer.WritePropertyName(PropName_Inspections);
            ListInspectionSerializeHandler(writer, value.Inspections);
            writer.WritePropertyName(PropName_SavedFiles);
            // The last value written before the object is closed. It matches slot 5 of
            // InitializeResponsePropInit.
            DictionaryStringDateTimeSerializeHandler(writer, value.SavedFiles);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Builds metadata for RestoreRequest with the same steps as the other Create_ methods. Its
        /// property list and direct writer come from RestoreRequestPropInit and
        /// RestoreRequestSerializeHandler.
        /// </summary>
        private JsonTypeInfo<RestoreRequest> Create_RestoreRequest(JsonSerializerOptions serializerOptions)
        {
            JsonSerializerOptions options = serializerOptions;
            // A type info from the converter lookup wins, and RestoreRequestPropInit is then never
            // invoked through this method.
            if (!TryGetTypeInfoForRuntimeCustomConverter<RestoreRequest>(options, out var jsonTypeInfo))
            {
                JsonObjectInfoValues<RestoreRequest> objectInfo = new JsonObjectInfoValues<RestoreRequest>
                {
                    ObjectCreator = () => new RestoreRequest(),
                    PropertyMetadataInitializer = (JsonSerializerContext _) => RestoreRequestPropInit(options),
                    SerializeHandler = RestoreRequestSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Applied on both branches, so even a converter-based type info for RestoreRequest
            // reports this context as its source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
