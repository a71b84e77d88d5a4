/*
 * Describes a block of cells on one worksheet of a workbook, keyed by workbook id, sheet name and
 * address. The contents and cell counts are set after construction. Equals and GetHashCode read
 * only the key, so two instances with different counts or formulas compare equal and collapse into
 * one entry in a set or dictionary.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class CellRange : IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.CellRange;

    /// <summary>
    /// Joins sheet and address with '!', so sheet Data with address A1:B2 shows as Data!A1:B2.
    /// </summary>
    public string DisplayName => Worksheet + "!" + Address;

    public string Worksheet { get; }

    public string Address { get; }

    public string Value { get; set; }

    public string Formula { get; set; }

    public int CellCount { get; set; }

    public int FormulaCellCount { get; set; }

    public int DataCellCount { get; set; }

    public int EmptyCellCount { get; set; }

    public CellRange(int workbookId, string worksheet, string address)
    {
        WorkbookId = workbookId;
        Worksheet = worksheet;
        Address = address;
    }

    public override bool Equals(object obj) =>
        obj is CellRange that &&
        GetType() == that.GetType() &&
        WorkbookId == that.WorkbookId &&
        Type == that.Type &&
        Worksheet == that.Worksheet &&
        Address == that.Address;

    public override int GetHashCode() =>
        HashCode.Combine(WorkbookId, Type, Worksheet, Address);

    public override string ToString() =>
        WorkbookId + " | " + DisplayName;
}
