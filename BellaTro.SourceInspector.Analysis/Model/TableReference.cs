/*
 * A structured table reference, either local and resolved to a CellRange, or external with its
 * file name. Equality and hashing cover every field, and ToString rebuilds a compact A1-style text
 * for it.
 */
using BellaTro.SourceInspector.Analysis.Utility;
using System;
using System.IO;
using System.Linq;

namespace BellaTro.SourceInspector.Analysis.Model;

public class TableReference : IReference {
    public string ExternalFile { get; }
    public string Name { get; }
    public string[] TableColumns { get; }
    public string[] TableSpecifiers { get; }
    public CellRange CellRange { get; }

    /// <summary>
    /// "@" or "#This Row" ties the reference to the formula's row, so its rows become relative.
    /// Columns are always absolute, which matches the per-row copies made in
    /// RegisterTableReference.
    /// </summary>
    public bool IsRowReference => TableSpecifiers.Contains("@") || TableSpecifiers.Contains("#This Row");
    public bool IsAbsoluteStartRow => !IsRowReference;
    public bool IsAbsoluteStartColumn => true;
    public bool IsAbsoluteEndRow => !IsRowReference;
    public bool IsAbsoluteEndColumn => true;

    public int ReferenceIndex { get; set; }

    public TableReference(string externalFile, string name, string[] tableColumns, string[] tableSpecifiers, CellRange cellRange) : this(name, tableColumns, tableSpecifiers, cellRange) {
        this.ExternalFile = externalFile;
    }

    public TableReference(string name, string[] tableColumns, string[] tableSpecifiers, CellRange cellRange) {
        this.Name = name;
        this.TableColumns = tableColumns;
        this.TableSpecifiers = tableSpecifiers;
        this.CellRange = cellRange;
    }

    /// <summary>
    /// The CellRange is copied so a caller can move the copy's rows without changing the original.
    /// The column and specifier arrays are shared.
    /// </summary>
    public TableReference Copy() {
        return new TableReference(ExternalFile, Name, TableColumns, TableSpecifiers, CellRange.Copy()) { ReferenceIndex = ReferenceIndex };
    }

    protected bool Equals(TableReference other) {
        return ExternalFile == other.ExternalFile && Equals(Name, other.Name) && TableColumns.SequenceEqual(other.TableColumns) && TableSpecifiers.SequenceEqual(other.TableSpecifiers) && Equals(CellRange, other.CellRange);
    }

    public override bool Equals(object obj) {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != GetType()) return false;
        return Equals((TableReference)obj);
    }

    public override int GetHashCode() {
        // The arrays are folded element by element, so equal contents give equal hashes, in line
        // with SequenceEqual in Equals.
        return HashCode.Combine(ExternalFile, Name, TableColumns.Aggregate(0, (h, c) => HashCode.Combine(h, c)), TableSpecifiers.Aggregate(0, (h, s) => HashCode.Combine(h, s)), CellRange);
    }

    public override string ToString() {
        var at = TableSpecifiers.Contains("@") ? "@" : "";
        var otherSpecifiers = TableSpecifiers.Where(x => x != "@").ToList();
        var onlyRelevantReference = $"{Name}[{at}{(TableColumns.Length + otherSpecifiers.Count == 1 ? TableColumns.Length == 0 ? TableSpecifiers[0] : TableColumns[0] : $"{string.Join(":", TableColumns.Select(x => "[" + x + "]"))}{(otherSpecifiers.Count > 0 ? "," : "")}{string.Join(",", otherSpecifiers)}")}]";

        return $"{(ExternalFile != null ? Path.GetFileName(ExternalFile) + "!" : "")}{onlyRelevantReference}";
    }
}
