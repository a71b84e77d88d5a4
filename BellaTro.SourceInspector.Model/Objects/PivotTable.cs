/*
 * Describes a pivot table located by workbook, name, sheet and address. Only DataSource can change
 * after construction.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class PivotTable : IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.PivotTable;

    public string DisplayName => Name;

    public string Name { get; }

    public string Worksheet { get; }

    public string Address { get; }

    /// <summary>
    /// DataSource plays no part in equality, and identity uses all four keys, so tables with the
    /// same name on different sheets stay distinct.
    /// </summary>
    public string DataSource { get; set; }

    public PivotTable(int workbookId, string name, string worksheet, string address)
    {
        WorkbookId = workbookId;
        Name = name;
        Worksheet = worksheet;
        Address = address;
    }

    public override bool Equals(object obj) =>
        obj is PivotTable that &&
        GetType() == that.GetType() &&
        WorkbookId == that.WorkbookId &&
        Type == that.Type &&
        Name == that.Name &&
        Worksheet == that.Worksheet &&
        Address == that.Address;

    public override int GetHashCode() =>
        HashCode.Combine(WorkbookId, Type, Name, Worksheet, Address);

    public override string ToString() =>
        WorkbookId + " | " + DisplayName;
}
