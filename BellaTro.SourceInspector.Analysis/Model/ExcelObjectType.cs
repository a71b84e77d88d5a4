/*
 * Kinds of workbook objects, from cell ranges and charts to tables and connections.
 */
namespace BellaTro.SourceInspector.Analysis.Model
{
    public enum ExcelObjectType
    {
        CellRange,
        Chart,
        ConditionalFormatRule,
        DataValidationRule,
        DefinedName,
        ExternalConnection,
        Picture,
        PivotTable,
        Table
    }
}
