/*
 * Tracks which formulas use each defined name of a workbook, keyed by name text and scope sheet
 * name. The keys are fixed at construction from names whose RefersTo is set. AddUsage then
 * attaches formulas and rejects any name not among those keys.
 */
using Aspose.Cells;
using BellaTro.SourceInspector.Analysis.Utility;

namespace BellaTro.SourceInspector.Analysis.Model;

public class DefinedNameCollection(WorksheetCollection worksheets)
{
    private readonly MultiLookup<(string Name, string Scope), Formula> _usages =
        new(worksheets.Names
            .Where(x => x.RefersTo != null)
            .Select(definedName =>
            {
                var name = definedName.Text;
                // SheetIndex 0 gives a null scope; other values are one-based, so 2 reads
                // worksheets[1].
                var scope = definedName.SheetIndex != 0 ? worksheets[definedName.SheetIndex - 1].Name : null;
                return (name, scope);
            }));

    /// <summary>
    /// Counts distinct name and scope keys, not usages.
    /// </summary>
    public int Count => _usages.Count;

    public void AddUsage(string name, string? scope, Formula formula)
    {
        if (_usages.Contains((name, scope)))
        {
            _usages.Add((name, scope), formula);
        }
        else
        {
            throw new ArgumentException($"Defined name '{(scope != null ? $"{scope}!{name}" : name)}' does not exist.");
        }
    }

    /// <summary>
    /// With the default null scope only names without a sheet scope match; there is no fallback
    /// from one scope to another.
    /// </summary>
    public bool Contains(string name, string? scope = null)
    {
        return _usages.Contains((name, scope));
    }

    public override string ToString()
    {
        return $"Count = {Count}";
    }
}
