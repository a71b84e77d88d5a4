/*
 * Gives each reference typed From and To ends, and each end is serialized as its Id string.
 * Explicit IReference members expose both ends as IExcelObject, so references of mixed kinds can
 * share one list.
 */
using System.Text.Json.Serialization;
using BellaTro.Explore.Model.Json;
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Model.References;

public abstract class Reference<T1, T2> : IReference
    where T1 : IExcelObject
    where T2 : IExcelObject
{
    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public T1 From { get; set; } = default!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public T2 To { get; set; } = default!;

    IExcelObject IReference.From => From;
    IExcelObject IReference.To => To;
}
