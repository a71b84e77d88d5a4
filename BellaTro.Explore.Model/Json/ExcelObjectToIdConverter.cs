/*
 * Lets System.Text.Json write an IExcelObject, or a List of them, as its Id string or an array of
 * Id strings instead of the full object. The factory is named in JsonConverter attributes. For
 * each property type it picks one of the two nested converters and builds it by reflection. Both
 * Read methods throw NotSupportedException, so this JSON can be written but not read back.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Model.Json;

public class ExcelObjectToIdConverter : JsonConverterFactory
{
    public override bool CanConvert(Type typeToConvert)
    {
        return IsExcelObject(typeToConvert) || IsExcelObjectList(typeToConvert);
    }

    public override JsonConverter? CreateConverter(Type typeToConvert, JsonSerializerOptions options)
    {
        var converterType = IsExcelObject(typeToConvert)
            ? typeof(ExcelObjectConverter<>)
            : IsExcelObjectList(typeToConvert)
                ? typeof(EnumerableExcelObjectConverter<>)
                : throw new ArgumentOutOfRangeException(nameof(typeToConvert));
        // For a List<Chart> property this builds EnumerableExcelObjectConverter<List<Chart>>. The
        // list type itself is the type argument, and it meets the IEnumerable<IExcelObject>
        // constraint through interface covariance.
        var converter = Activator.CreateInstance(converterType.MakeGenericType(typeToConvert));
        return (JsonConverter?)converter;
    }

    private static bool IsExcelObject(Type type)
    {
        return typeof(IExcelObject).IsAssignableFrom(type);
    }

    private static bool IsExcelObjectList(Type type)
    {
        // Only List<> is matched, so arrays or other collections of Excel objects are not handled
        // here.
        return type.IsGenericType
               && type.GetGenericTypeDefinition() == typeof(List<>)
               && typeof(IExcelObject).IsAssignableFrom(type.GenericTypeArguments[0]);
    }

    private class ExcelObjectConverter<T> : JsonConverter<T> where T : IExcelObject
    {
        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            throw new NotSupportedException();
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.Id);
        }
    }

    private class EnumerableExcelObjectConverter<T> : JsonConverter<T> where T : IEnumerable<IExcelObject>
    {
        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            throw new NotSupportedException();
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            writer.WriteStartArray();
            foreach (var id in value.Select(x => x.Id))
            {
                writer.WriteStringValue(id);
            }
            writer.WriteEndArray();
        }
    }
}
