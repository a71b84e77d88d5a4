/*
 * Categories a cell map can hold, from data to pivot tables.
 */
namespace BellaTro.SourceInspector.Analysis.Model
{
    public enum CellClassification
    {
        NonEmpty,
        Data,
        Formula,
        PivotTable,
        ExternalData
    }
}
