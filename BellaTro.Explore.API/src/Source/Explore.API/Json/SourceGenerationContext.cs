/*
 * Supplies hand-written System.Text.Json metadata for DefinedName, DataValidationRule and the
 * DataValidationType enum, so the serializer can create, read and write them without reflection.
 * For DefinedName, Create_DefinedName first defers to any converter registered in the options.
 * Otherwise it combines a parameterless creator, the lazily built property list from
 * DefinedNamePropInit and the direct writer DefinedNameSerializeHandler into one type info.
 * DataValidationRulePropInit builds the property list for validation rules in the same style, and
 * Create_DataValidationType supplies the type info for the enum that a rule's Type property holds.
 * Both Create_ methods stamp the info they return with this context as its originating resolver.
 */
namespace BellaTro.Explore.API.Json;

using BellaTro.Explore.API.Models;
using BellaTro.Explore.Model;
using BellaTro.Explore.Model.Objects;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

public partial class SourceGenerationContext : JsonSerializerContext
{
    /// <summary>
    /// Returns the type info for DefinedName. Although the signature is nullable, both branches
    /// assign info before it is returned, so callers get a non-null value.
    /// </summary>
    private JsonTypeInfo<DefinedName>? Create_DefinedName(JsonSerializerOptions options)
    {
        // If the options carry a custom converter for DefinedName, that converter's info is used
        // as it is and none of the metadata below is built, so edits to the property list or the
        // serialize handler have no effect in that case.
        if (!TryGetTypeInfoForRuntimeCustomConverter<DefinedName>(options, out JsonTypeInfo<DefinedName> info))
        {
            // ObjectCreator calls the parameterless constructor when reading.
            // PropertyMetadataInitializer is a lambda, so DefinedNamePropInit runs only when the
            // serializer first needs the properties, with the same options. SerializeHandler lets
            // writing bypass the per-property metadata.
            JsonObjectInfoValues<DefinedName> objectInfo = new JsonObjectInfoValues<DefinedName>
            {
                ObjectCreator = () => new DefinedName(),
                PropertyMetadataInitializer = _ => DefinedNamePropInit(options),
                SerializeHandler = DefinedNameSerializeHandler,
            };

            // Merges the creator, property initializer and handler into one object type info bound
            // to these options.
            info = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // Null leaves number handling for this type to whatever the options specify instead of
            // overriding it here.
            info.NumberHandling = null;
        }

        // Set after both branches, so even a converter-supplied info is marked as coming from this
        // context.
        info.OriginatingResolver = this;
        return info;
    }

    /// <summary>
    /// Builds one JsonPropertyInfo per DefinedName property. Each getter and setter is a static
    /// lambda that casts the boxed object back to DefinedName. The array size of 8 must equal the
    /// number of slots filled below, because an unfilled slot would stay null. The slot order is
    /// the order the properties appear in the metadata.
    /// </summary>
    private static JsonPropertyInfo[] DefinedNamePropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[8];

        // With JsonPropertyName null, the JSON key comes from PropertyName ("Id") together with
        // the options' naming policy, and no per-property converter or ignore rule applies.
        var info0 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DefinedName),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Id,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Id = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Id",
            JsonPropertyName = null,
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

        var info1 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DefinedName),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Worksheet,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Worksheet = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Worksheet",
            JsonPropertyName = null,
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

        var info2 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DefinedName),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Name,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Name = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Name",
            JsonPropertyName = null,
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

        var info3 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DefinedName),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Formula,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Formula = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Formula",
            JsonPropertyName = null,
        };
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

        var info4 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DefinedName),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Value,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DefinedName)obj).Value = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Value",
            JsonPropertyName = null,
        };
        properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

        // IsHidden is the only bool here. The null-forgiving value! on its setter has no effect on
        // a non-nullable value type.
        var info5 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DefinedName),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DefinedName)obj).IsHidden,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DefinedName)obj).IsHidden = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "IsHidden",
            JsonPropertyName = null,
        };
        properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

        var info6 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DefinedName),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DefinedName)obj).ExternalSource,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DefinedName)obj).ExternalSource = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "ExternalSource",
            JsonPropertyName = null,
        };
        properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

        // SheetIndex is listed but ignored always, so no getter or setter is needed. It is never
        // written, and an incoming "SheetIndex" key is not assigned. An object with SheetIndex 3
        // therefore reads back with whatever value the DefinedName constructor leaves there.
        var info7 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DefinedName),
            Converter = null,
            Getter = null,
            Setter = null,
            IgnoreCondition = JsonIgnoreCondition.Always,
            NumberHandling = null,
            PropertyName = "SheetIndex",
            JsonPropertyName = null,
        };
        properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

        // The returned array is what the serializer uses for property-by-property reading and for
        // writing when the fast handler is not used.
        return properties;
    }

    /// <summary>
    /// Writes a DefinedName straight to the writer in the fixed order Id, Worksheet, Name, Formula,
    /// Value, IsHidden, ExternalSource. It leaves out SheetIndex to match that property's Always
    /// ignore. Any property added to DefinedNamePropInit must also be added here, or the two paths
    /// would produce different JSON.
    /// </summary>
    private void DefinedNameSerializeHandler(Utf8JsonWriter writer, DefinedName value)
    {
        // DefinedName is a class, so a null reference can arrive. It is written as a JSON null
        // rather than an empty object.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        // Write all properties
        writer.WriteStartObject();
        // Keys come from the PropName_ members, not from the options' naming policy. A null string
        // value is written as a JSON null rather than being omitted, so every key appears in every
        // object.
        writer.WriteString(PropName_Id, value.Id);
        writer.WriteString(PropName_Worksheet, value.Worksheet);
        writer.WriteString(PropName_Name, value.Name);
        writer.WriteString(PropName_Formula, value.Formula);
        writer.WriteString(PropName_Value, value.Value);
        // IsHidden is written as a JSON true or false literal, never as a string.
        writer.WriteBoolean(PropName_IsHidden, value.IsHidden);
        writer.WriteString(PropName_ExternalSource, value.ExternalSource);
        // Closes the object opened above. Every write between the start and end must stay inside
        // this pair for the output to be valid JSON.
        writer.WriteEndObject();
    }

    /// <summary>
    /// Builds the 13 property entries for DataValidationRule in the order Id through ErrorMessage,
    /// using the same pattern as DefinedNamePropInit. No entry here is ignored, so all 13 are both
    /// read and written.
    /// </summary>
    private static JsonPropertyInfo[] DataValidationRulePropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[13];

        var info0 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Id,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Id = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Id",
            JsonPropertyName = null,
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

        var info1 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Worksheet,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Worksheet = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Worksheet",
            JsonPropertyName = null,
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

        // CellRanges is a string like the other text fields, so ranges travel as one JSON string
        // value rather than as an array.
        var info2 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).CellRanges,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).CellRanges = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "CellRanges",
            JsonPropertyName = null,
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

        // CellCount is an int. NumberHandling null means the options alone decide whether it may
        // be read from or written as a quoted string.
        var info3 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).CellCount,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).CellCount = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "CellCount",
            JsonPropertyName = null,
        };
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

        // Type holds the DataValidationType enum. Its JSON form is decided by the enum's own type
        // info, which is resolved through Create_DataValidationType, not by anything set here.
        var info4 = new JsonPropertyInfoValues<BellaTro.Explore.Model.Objects.DataValidationType>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Type,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Type = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Type",
            JsonPropertyName = null,
        };
        properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

        var info5 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Description,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Description = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Description",
            JsonPropertyName = null,
        };
        properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

        var info6 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Formula1,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Formula1 = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Formula1",
            JsonPropertyName = null,
        };
        properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

        var info7 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Formula2,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Formula2 = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Formula2",
            JsonPropertyName = null,
        };
        properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

        // Value1 is declared as object, so when writing, the serializer uses the runtime type of
        // the stored value. When reading, it gets a JsonElement rather than the original type. For
        // example, a stored int 5 is written as 5 but reads back as a JsonElement holding the
        // number 5.
        var info8 = new JsonPropertyInfoValues<object>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Value1,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Value1 = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Value1",
            JsonPropertyName = null,
        };
        properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

        // Value2 behaves like Value1, and the same round-trip rule applies: any stored object
        // comes back as a JsonElement.
        var info9 = new JsonPropertyInfoValues<object>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Value2,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).Value2 = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "Value2",
            JsonPropertyName = null,
        };
        properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);

        // IgnoreBlankCells is read and written as a plain JSON boolean.
        var info10 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).IgnoreBlankCells,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).IgnoreBlankCells = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "IgnoreBlankCells",
            JsonPropertyName = null,
        };
        properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);

        var info11 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).InputMessage,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).InputMessage = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "InputMessage",
            JsonPropertyName = null,
        };
        properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);

        var info12 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BellaTro.Explore.Model.Objects.DataValidationRule),
            Converter = null,
            Getter = static obj => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).ErrorMessage,
            Setter = static (obj, value) => ((BellaTro.Explore.Model.Objects.DataValidationRule)obj).ErrorMessage = value!,
            IgnoreCondition = null,
            NumberHandling = null,
            PropertyName = "ErrorMessage",
            JsonPropertyName = null,
        };
        // This is the last of the 13 slots. Index 12 is the final valid position, so adding a
        // property means growing the array size as well.
        properties[12] = JsonMetadataServices.CreatePropertyInfo(options, info12);

        // Unlike DefinedName, these rule properties are all included, so the returned array covers
        // every listed member.
        return properties;
    }

    /// <summary>
    /// Returns the type info for the DataValidationType enum. As with Create_DefinedName, info is
    /// always assigned despite the nullable return type.
    /// </summary>
    private JsonTypeInfo<DataValidationType>? Create_DataValidationType(JsonSerializerOptions options)
    {
        // A converter registered in the options for this enum, such as a string-based one, takes
        // priority over the default built below.
        if (!TryGetTypeInfoForRuntimeCustomConverter<DataValidationType>(options, out JsonTypeInfo<DataValidationType> info))
        {
            // The built-in enum converter writes the member's numeric value unless the options'
            // settings say otherwise.
            var enumConverter = JsonMetadataServices.GetEnumConverter<DataValidationType>(options);
            // The enum is described as a single value with a converter, not as an object with
            // properties.
            info = JsonMetadataServices.CreateValueInfo<DataValidationType>(options, enumConverter);
        }

        // Marks the enum info as coming from this context on both branches, matching
        // Create_DefinedName.
        info.OriginatingResolver = this;
        return info;
    }
}
