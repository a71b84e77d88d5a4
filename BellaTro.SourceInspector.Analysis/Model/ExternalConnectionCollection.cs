/*
 * Records, for each named external connection of a workbook, the cell ranges tied to it and the
 * objects that use it, and answers lookups in either direction. Names are fixed at construction,
 * and AddRange and AddUsage throw ArgumentException for any other name. Usages are sets, so a
 * repeated location is kept once, while ranges are lists and keep duplicates.
 */
using BellaTro.SourceInspector.Analysis.Utility;

namespace BellaTro.SourceInspector.Analysis.Model;

public class ExternalConnectionCollection
{
    private readonly Dictionary<string, List<CellRange>> _ranges;
    private readonly Dictionary<string, HashSet<(ExcelObjectType, string)>> _usages;
    
    public int Count => _ranges.Count;

    public ExternalConnectionCollection(Aspose.Cells.ExternalConnections.ExternalConnectionCollection connections)
    {
        _ranges = new();
        _usages = new();
        
        foreach (var connection in connections)
        {
            // Dictionary.Add throws if two connections share a name.
            _ranges.Add(connection.Name, new());
            _usages.Add(connection.Name, new());
        }
    }

    public void AddRange(string name, CellRange cellRange)
    {
        if (_ranges.TryGetValue(name, out var ranges))
        {
            ranges.Add(cellRange);
        }
        else
        {
            throw new ArgumentException($"External connection '{name}' does not exist.");
        }
    }

    public void AddUsage(string name, (ExcelObjectType, string) location)
    {
        if (_usages.TryGetValue(name, out var usages))
        {
            usages.Add(location);
        }
        else
        {
            throw new ArgumentException($"External connection '{name}' does not exist.");
        }
    }
    
    /// <summary>
    /// Lazily scans every connection and yields each one whose usages hold this exact type and name
    /// pair.
    /// </summary>
    public IEnumerable<string> GetByLocation((ExcelObjectType, string) location)
    {
        foreach (var (name, usages) in _usages)
        {
            if (usages.Contains(location))
            {
                yield return name;
            }
        }
    }

    /// <summary>
    /// Yields one pair per overlapping range, so a connection with two overlapping ranges appears
    /// twice.
    /// </summary>
    public IEnumerable<(string, CellRange)> GetByRange(CellRange cellRange)
    {
        foreach (var (name, ranges) in _ranges)
        {
            foreach (var range in ranges.Where(range => range.Overlaps(cellRange)))
            {
                yield return (name, range);
            }
        }
    }

    public IEnumerable<CellRange> GetAllRanges()
    {
        return _ranges.Values.SelectMany(x => x);
    }

    public override string ToString()
    {
        return $"Count = {Count}";
    }
}
