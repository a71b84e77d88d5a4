/*
 * Describes a structured table reference by its table name, column names, specifiers such as "@",
 * and the cell range it resolves to, with value equality over all four.
 */
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis.Model;

public class TableReference : IReference
{
    public string Name { get; }

    public string[] TableColumns { get; }

    public string[] TableSpecifiers { get; }

    public CellRange CellRange { get; }

    /// <summary>
    /// Either "@" or "#This Row" makes the rows relative; columns are always treated as absolute.
    /// </summary>
    public bool IsRowReference => TableSpecifiers.Contains("@") || TableSpecifiers.Contains("#This Row");

    public bool IsAbsoluteStartRow => !IsRowReference;

    public bool IsAbsoluteStartColumn => true;

    public bool IsAbsoluteEndRow => !IsRowReference;

    public bool IsAbsoluteEndColumn => true;

    public int ReferenceIndex { get; set; }

    public TableReference(string name, string[] tableColumns, string[] tableSpecifiers, CellRange cellRange)
    {
        Name = name;
        TableColumns = tableColumns;
        TableSpecifiers = tableSpecifiers;
        CellRange = cellRange;
    }

    public TableReference Copy()
    {
        // The two arrays are shared with the copy, not duplicated.
        return new TableReference(Name, TableColumns, TableSpecifiers, CellRange.Copy()) { ReferenceIndex = ReferenceIndex };
    }
    
    protected bool Equals(TableReference other)
    {
        // The arrays are compared element by element, so order matters.
        return Name == other.Name && TableColumns.SequenceEqual(other.TableColumns) &&
               TableSpecifiers.SequenceEqual(other.TableSpecifiers) && Equals(CellRange, other.CellRange);
    }

    public override bool Equals(object? obj)
    {
        if (obj is null) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != GetType()) return false;
        return Equals((TableReference)obj);
    }

    /// <summary>
    /// Each array is folded element by element so that equal contents give equal hashes.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(Name, TableColumns.Aggregate(0, (h, c) => HashCode.Combine(h, c)), TableSpecifiers.Aggregate(0, (h, s) => HashCode.Combine(h, s)), CellRange);

    public override string ToString()
    {
        var isRowReference = TableSpecifiers.Contains("@");
        var notRowSpecifiers = TableSpecifiers.Where(x => x != "@").ToList();
        // One column or specifier gives the short form: "T" with ["A"] and "@" gives "T[@A]".
        // Otherwise ["A","B"] with "#Data" gives "T[[A]:[B],#Data]".
        return notRowSpecifiers.Count + TableColumns.Length == 1
            ? $"{Name}[{(isRowReference ? "@" : "")}{(TableColumns.Length > 0 ? TableColumns[0] : TableSpecifiers[0])}]"
            : $"{Name}[{(isRowReference ? "@" : "")}{string.Join(":", TableColumns.Select(x => $"[{x}]"))}{(notRowSpecifiers.Count > 0 ? "," : "")}{string.Join(",", notRowSpecifiers)}]";
    }
}
