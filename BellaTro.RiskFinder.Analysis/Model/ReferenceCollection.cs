/*
 * Gathers the cell ranges that formulas refer to, per worksheet, so that later code can ask
 * whether a cell or range is referenced and by which part. Add appends ranges to a plain list per
 * worksheet and counts references. Finish then merges those lists into one cell map per worksheet.
 * Lookups use the map when the query fits inside the worksheet and scan the list otherwise. Finish
 * must run after the last Add, because Add never updates the maps.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis.Model;

public class ReferenceCollection
{
    /// <summary>
    /// Keyed by worksheet name; Add throws KeyNotFoundException for a range whose worksheet was not
    /// in the constructor's collection.
    /// </summary>
    private readonly Dictionary<string, CellRangeCollection> _referencedRanges;
    private readonly Dictionary<string, CellRangeMap> _referencedRangesMap;
    private readonly HashSet<CellRange> _uniqueReferences;

    /// <summary>
    /// Counts every reference passed to Add, duplicates included; UniqueReferences counts distinct
    /// ones by CellRange equality.
    /// </summary>
    public int Count { get; private set; }

    public int ReferencedCells => _referencedRangesMap.Values.Sum(x => x.CellCount);

    public int ReferencedRanges => _referencedRanges.Values.Sum(x => x.Count);

    public int UniqueReferences => _uniqueReferences.Count;

    public ReferenceCollection(WorksheetCollection worksheets)
    {
        _referencedRanges = worksheets.ToDictionary(
            worksheet => worksheet.Name,
            worksheet => new CellRangeCollection()
        );

        _referencedRangesMap = worksheets.ToDictionary(
            worksheet => worksheet.Name,
            worksheet => new CellRangeMap(worksheet)
        );

        _uniqueReferences = new HashSet<CellRange>();
    }

    public void Finish()
    {
        // Coalesce referenced cell ranges into a cell map per worksheet
        foreach (var worksheet in _referencedRanges.Keys)
        {
            // Running Finish twice adds each range to its map again.
            foreach (var referencedRange in _referencedRanges[worksheet])
                _referencedRangesMap[worksheet].AddCellRange(referencedRange);
        }
    }

    public void Add(List<CellRange> references, List<CellRange> referencedRanges)
    {
        Count += references.Count;

        _uniqueReferences.UnionWith(references);

        foreach (var referencedRange in referencedRanges)
            _referencedRanges[referencedRange.Worksheet].Add(referencedRange);
    }

    /// <summary>
    /// Whole-row and whole-column references never qualify. Example: with a map of 100 rows, EndRow
    /// 99 passes and EndRow 100 falls back to the list scan.
    /// </summary>
    private bool IsWithinWorksheetDimensions(CellRange cellRange)
    {
        return !cellRange.IsRowReference && !cellRange.IsColumnReference &&
               cellRange.EndRow < _referencedRangesMap[cellRange.Worksheet].RowCount &&
               cellRange.EndColumn < _referencedRangesMap[cellRange.Worksheet].ColumnCount;
    }

    public IEnumerable<CellRange> GetAllReferencedRanges()
    {
        return _referencedRanges.Values.SelectMany(x => x);
    }

    public CellRangeCollection GetReferencedRanges(string worksheet)
    {
        return _referencedRanges[worksheet];
    }

    /// <summary>
    /// Yields the overlapping parts clipped to cellRange, not the whole referenced ranges.
    /// </summary>
    public IEnumerable<CellRange> GetReferencedRanges(CellRange cellRange)
    {
        if (IsWithinWorksheetDimensions(cellRange))
            return _referencedRangesMap[cellRange.Worksheet].GetOverlapWith(cellRange);
        return _referencedRanges[cellRange.Worksheet].Where(range => range.Overlaps(cellRange))
            .Select(range => range.Intersect(cellRange));
    }

    public CellRangeMap GetReferencedPart(CellRangeMap cellRangeMap)
    {
        return _referencedRangesMap[cellRangeMap.Worksheet].GetOverlapWith(cellRangeMap);
    }

    public bool IsReferenced(CellRange cellRange)
    {
        if (IsWithinWorksheetDimensions(cellRange))
            return _referencedRangesMap[cellRange.Worksheet].HasOverlapWith(cellRange);

        // This can be incredibly slow, as for every cell AND every range, this will check every referenced range
        return _referencedRanges[cellRange.Worksheet].Any(range => range.Overlaps(cellRange));
    }

    public override string ToString()
    {
        return "Count = " + Count;
    }
}
