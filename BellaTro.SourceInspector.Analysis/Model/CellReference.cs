/*
 * Models one cell or range reference in a formula: the range it points to, an optional external
 * workbook path, and four flags for which row and column edges carry a `$`. Instances come either
 * from parts already parsed or from A1 text such as Sheet1!$A$1:B2. With A1 text, the `$` markers
 * are stripped into the flags, and ToString puts them back. Equality and hashing leave out
 * ReferenceIndex, so a Copy equals its source.
 */
using BellaTro.SourceInspector.Analysis.Utility;

namespace BellaTro.SourceInspector.Analysis.Model;

public class CellReference : IReference
{
    public string? ExternalFile { get; }
    
    public CellRange CellRange { get; }

    public bool IsAbsoluteStartRow { get; }

    public bool IsAbsoluteStartColumn { get; }

    public bool IsAbsoluteEndRow { get; }

    public bool IsAbsoluteEndColumn { get; }

    /// <summary>
    /// Mutable and left out of Equals and GetHashCode, so changing it never moves the object within
    /// a hash set.
    /// </summary>
    public int ReferenceIndex { get; set; }

    public CellReference(
        string? externalFile,
        CellRange cellRange,
        bool isAbsoluteStartRow,
        bool isAbsoluteStartColumn,
        bool isAbsoluteEndRow,
        bool isAbsoluteEndColumn)
        : this(cellRange, isAbsoluteStartRow, isAbsoluteStartColumn, isAbsoluteEndRow, isAbsoluteEndColumn)
    {
        ExternalFile = externalFile;
    }

    public CellReference(
        CellRange cellRange,
        bool isAbsoluteStartRow = false,
        bool isAbsoluteStartColumn = false,
        bool isAbsoluteEndRow = false,
        bool isAbsoluteEndColumn = false)
    {
        CellRange = cellRange;
        IsAbsoluteStartRow = isAbsoluteStartRow;
        IsAbsoluteStartColumn = isAbsoluteStartColumn;
        IsAbsoluteEndRow = isAbsoluteEndRow;
        IsAbsoluteEndColumn = isAbsoluteEndColumn;
    }

    /// <summary>
    /// Splits on `!` and takes the first and last pieces. Text without `!` yields the whole address
    /// as both the worksheet and the cell part.
    /// </summary>
    public CellReference(string address)
        : this(address.Split("!").First(), address.Split("!").Last())
    {
    }

    /// <summary>
    /// A single cell such as A1 has no `:`, so it becomes a range whose start and end are both A1.
    /// </summary>
    public CellReference(string worksheet, string cellAddress)
        : this(worksheet, cellAddress.Split(":").First(), cellAddress.Split(":").Last())
    {
    }

    /// <summary>
    /// ExternalFile stays null here. An empty start or end location throws, because its first
    /// character is read.
    /// </summary>
    public CellReference(string worksheet, string startLocation, string endLocation)
    {
        // remove absolute reference markers
        var startColumn = startLocation.Replace("$", "");
        var endColumn = endLocation.Replace("$", "");

        CellRange = new(worksheet, startColumn, endColumn);

        // determine whether it is a column reference
        var isColumnReference = char.IsDigit(startColumn[0]) && char.IsDigit(endColumn[0]);

        // determine if the reference is absolute
        IsAbsoluteStartRow = isColumnReference ? startLocation.IndexOf('$') == 0 : startLocation.LastIndexOf('$') > 0;
        IsAbsoluteEndRow = isColumnReference ? endLocation.IndexOf('$') == 0 : endLocation.LastIndexOf('$') > 0;
        // When both locations begin with a digit, only a leading `$` is read and it counts as a
        // row flag, so both column flags are false.
        IsAbsoluteStartColumn = !isColumnReference && startLocation.IndexOf('$') == 0;
        IsAbsoluteEndColumn = !isColumnReference && endLocation.IndexOf('$') == 0;
    }

    public CellReference(string? externalFile, string worksheet, string startLocation, string endLocation)
        : this(worksheet, startLocation, endLocation)
    {
        ExternalFile = externalFile;
    }

    public CellReference Copy()
    {
        // Copies CellRange through its own Copy and carries ReferenceIndex over separately, since
        // no constructor takes it.
        return new(ExternalFile, CellRange.Copy(), IsAbsoluteStartRow, IsAbsoluteStartColumn, IsAbsoluteEndRow,
            IsAbsoluteEndColumn)
        {
            ReferenceIndex = ReferenceIndex
        };
    }

    protected bool Equals(CellReference other)
    {
        return ExternalFile == other.ExternalFile &&
               Equals(CellRange, other.CellRange) &&
               IsAbsoluteStartRow == other.IsAbsoluteStartRow &&
               IsAbsoluteStartColumn == other.IsAbsoluteStartColumn &&
               IsAbsoluteEndRow == other.IsAbsoluteEndRow &&
               IsAbsoluteEndColumn == other.IsAbsoluteEndColumn;
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Requires an exact type match, so an instance of a derived type never equals a plain
        // CellReference.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((CellReference)obj);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(ExternalFile, CellRange, IsAbsoluteStartRow, IsAbsoluteStartColumn, IsAbsoluteEndRow,
            IsAbsoluteEndColumn);
    }

    public override string ToString()
    {
        string referenceString;
        var worksheetSeparatorIndex = CellRange.ToString().LastIndexOf('!');

        referenceString = CellRange.ToString();
        if (IsAbsoluteStartColumn)
        {
            referenceString = referenceString.Insert(worksheetSeparatorIndex + 1, "$");
        }

        if (IsAbsoluteStartRow)
        {
            // Inserts before the first digit 1-9 found from the `!` onward, so digits in the sheet
            // name are skipped. Example for range text Sheet1!A1:B2 with all flags set:
            // Sheet1!$A1:B2, then Sheet1!$A$1:B2, and the end side later gives Sheet1!$A$1:$B$2.
            referenceString = referenceString.Insert(worksheetSeparatorIndex + referenceString.Substring(worksheetSeparatorIndex).IndexOfAny("123456789".ToCharArray()), "$");
        }

        // Taken after the start-side inserts so the index matches the already shifted text.
        // Single-cell text has no `:`, so its end flags are never written.
        var rangeSeparatorIndex = referenceString.LastIndexOf(':');

        if (IsAbsoluteEndColumn && rangeSeparatorIndex != -1)
        {
            referenceString = referenceString.Insert(rangeSeparatorIndex + 1, "$");
        }

        if (IsAbsoluteEndRow && rangeSeparatorIndex != -1)
        {
            referenceString = referenceString.Insert(rangeSeparatorIndex + referenceString.Substring(rangeSeparatorIndex).IndexOfAny("123456789".ToCharArray()), "$");
        }

        // An external file shows only its file name, in square brackets, before the range text.
        return (ExternalFile != null ? $"[{Path.GetFileName(ExternalFile)}]" : "") + referenceString;
    }
}
