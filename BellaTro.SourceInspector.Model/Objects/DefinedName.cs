/*
 * Represents a name defined in a workbook, keyed by workbook id, optional sheet scope and name.
 * Value and formula are set later and ignored by equality.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class DefinedName : IExcelObject
{
    public int Id { get; set; }

    public int WorkbookId { get; }

    public ObjectType Type => ObjectType.DefinedName;

    /// <summary>
    /// A null scope drops the prefix: name Total scoped to Sales shows Sales!Total, and unscoped it
    /// shows only Total.
    /// </summary>
    public string DisplayName => (Worksheet != null ? Worksheet + "!" : "") + Name;

    public string Worksheet { get; }

    public string Name { get; }

    public string Value { get; set; }

    public string Formula { get; set; }

    /// <summary>
    /// The scope argument is stored as Worksheet, so the same name defined at workbook level and at
    /// sheet level gives two distinct objects.
    /// </summary>
    public DefinedName(int workbookId, string name, string scope)
    {
        WorkbookId = workbookId;
        Worksheet = scope;
        Name = name;
    }

    public override bool Equals(object obj) =>
        obj is DefinedName that &&
        GetType() == that.GetType() &&
        WorkbookId == that.WorkbookId &&
        Type == that.Type &&
        Worksheet == that.Worksheet &&
        Name == that.Name;

    public override int GetHashCode() =>
        HashCode.Combine(WorkbookId, Type, Worksheet, Name);

    public override string ToString() =>
        WorkbookId + " | " + DisplayName;
}
