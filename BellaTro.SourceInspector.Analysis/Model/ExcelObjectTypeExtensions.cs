/*
 * Turns an ExcelObjectType into a lower-case readable phrase.
 */
namespace BellaTro.SourceInspector.Analysis.Model;

public static class ExcelObjectTypeExtensions
{
    public static string ToCustomString(this ExcelObjectType objectType)
    {
        // CellRange reads as the singular "cell". Any value not listed here throws
        // ArgumentOutOfRangeException.
        return objectType switch
        {
            ExcelObjectType.CellRange => "cell",
            ExcelObjectType.Chart => "chart",
            ExcelObjectType.ConditionalFormatRule => "conditional format rule",
            ExcelObjectType.DataValidationRule => "data validation rule",
            ExcelObjectType.DefinedName => "defined name",
            ExcelObjectType.ExternalConnection => "external connection",
            ExcelObjectType.Picture => "picture",
            ExcelObjectType.PivotTable => "pivot table",
            ExcelObjectType.Table => "table",
            _ => throw new ArgumentOutOfRangeException(nameof(objectType), objectType, null)
        };
    }
}
