/*
 * Finds the workbook objects a formula depends on by parsing it and matching each parsed reference
 * against the lookup collections in `_excelObjects`. `AnalyzeFormula` drives the work: it sends
 * each parser reference by kind to an inspector for external files, cells and ranges, names, or
 * tables. It then resolves user-defined function calls in a separate pass. All results are merged
 * into one set. `_currentWorksheet`, which subclasses can set, decides which sheet-scoped names
 * and functions are visible, and `_comparison` controls how names are matched.
 */
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using XLParser;

namespace BellaTro.Explore.Engine.References;

public abstract class ReferenceGenerator
{
    /// <summary>
    /// Shared lookup collections (sheets, names, tables, pivot tables, external sources,
    /// connections, queries) that every inspector searches.
    /// </summary>
    protected readonly ReferenceObjects _excelObjects;
    protected readonly ILogger _logger;
    /// <summary>
    /// When null, sheet-scoped names match only if the reference itself names a known sheet, and no
    /// sheet-scoped LAMBDA function can match.
    /// </summary>
    protected string? _currentWorksheet;
    /// <summary>
    /// Ordinal by default, so the inspectors' name lookups are case-sensitive unless a subclass
    /// changes this; the user-defined-function lookups ignore it and always compare without case.
    /// </summary>
    protected StringComparison _comparison = StringComparison.Ordinal;

    protected ReferenceGenerator(ReferenceObjects excelObjects, ILogger logger)
    {
        _excelObjects = excelObjects;
        _logger = logger;
    }

    protected IEnumerable<IExcelObject> AnalyzeFormula(string formula, string location)
    {
        // A set, so an object reached through several references in the same formula is returned
        // once, according to the objects' own equality.
        HashSet<IExcelObject> result = new();

        FormulaAnalyzer parsedFormula;
        // A formula that cannot be parsed is only logged, and the caller gets an empty result
        // instead of an exception.
        try
        {
            parsedFormula = new FormulaAnalyzer(formula);
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, $"Unable to analyze formula in {location}");
            return Enumerable.Empty<IExcelObject>();
        }

        try
        {
            foreach (var reference in parsedFormula.ParserReferences())
            {
                IEnumerable<IExcelObject> objects = InspectParserReference(reference);
                result.UnionWith(objects);
            }

            IEnumerable<IExcelObject> userDefinedObjects = InspectUserDefinedFunctions(parsedFormula);
            result.UnionWith(userDefinedObjects);
        }
        catch (Exception ex)
        {
            // Errors raised while resolving are tagged with the location and formula text in
            // `Data`, then rethrown with `throw;` so the original stack trace is kept.
            ex.Data["ErrorMessage"] = $"Error at formula in {location}: {formula}";
            throw;
        }

        return result;
    }

    private IEnumerable<IExcelObject> InspectParserReference(ParserReference reference)
    {
        // The file name is checked before the reference type, so a cell or name in another
        // workbook resolves to that workbook rather than to a local sheet.
        if (reference.FileName != null)
            return InspectExternalFileReference(reference);

        // `RefError` is grouped with cells so a broken reference still yields its sheet when one
        // is named; reference kinds not listed yield nothing.
        return reference.ReferenceType switch
        {
            ReferenceType.Cell or ReferenceType.CellRange or ReferenceType.HorizontalRange or ReferenceType.VerticalRange or ReferenceType.RefError => InspectCellReference(reference),
            ReferenceType.UserDefinedName => InspectNameReference(reference),
            ReferenceType.Table => InspectTableReference(reference),
            _ => Enumerable.Empty<IExcelObject>()
        };
    }

    private IEnumerable<IExcelObject> InspectExternalFileReference(ParserReference parserReference)
    {
        ParserReference reference = parserReference;
        IExcelObject? externalSource = null;

        // A full-path match is used when both path and name are present, with no fallback to the
        // file name alone; the name-only match applies only when the parser gave no path.
        if (reference.FilePath != null && reference.FileName != null)
        {
            string fullPath = Path.Combine(reference.FilePath, reference.FileName);
            externalSource = _excelObjects.ExternalSources.OfType<ExternalWorkbook>().FirstOrDefault(x => string.Equals(x.FullPath, fullPath, _comparison));
        }
        else if (reference.FileName != null)
        {
            externalSource = _excelObjects.ExternalSources.OfType<ExternalWorkbook>().FirstOrDefault(x => string.Equals(x.FileName, reference.FileName, _comparison));
        }

        if (externalSource != null)
            yield return externalSource;
    }

    private IEnumerable<IExcelObject> InspectCellReference(ParserReference parserReference)
    {
        ParserReference reference = parserReference;

        // A 3D reference such as `Jan:Mar!A1` yields every sheet whose `Index` lies between the
        // two endpoints, inclusive. If either endpoint is unknown, or the first endpoint's index
        // is greater than the second's, nothing is returned.
        if (reference.Worksheet != null && reference.LastWorksheet != null)
        {
            _excelObjects.Worksheets.TryGetValue(reference.Worksheet, out Worksheet? worksheet1);
            _excelObjects.Worksheets.TryGetValue(reference.LastWorksheet, out Worksheet? worksheet2);

            if (worksheet1 == null || worksheet2 == null)
                yield break;

            IEnumerable<Worksheet> worksheets = _excelObjects.Worksheets.Values.Where(x => x.Index >= worksheet1.Index && x.Index <= worksheet2.Index);

            foreach (var worksheet in worksheets)
                yield return worksheet;

            yield break;
        }

        // A reference without a sheet name, such as a plain `A1`, adds nothing, not even the
        // current sheet.
        if (reference.Worksheet != null && _excelObjects.Worksheets.TryGetValue(reference.Worksheet, out Worksheet? w))
            yield return w;
    }

    private IEnumerable<IExcelObject> InspectNameReference(ParserReference parserReference)
    {
        ParserReference reference = parserReference;

        // `SheetIndex` 0 marks a workbook-scoped name; any other value is the sheet's `Index` plus
        // one. The sheet used is the one named in the reference, or else the current sheet.
        // Sorting descending prefers the sheet-scoped name. For example, "Rate" defined with
        // `SheetIndex` 0 and with `SheetIndex` 3, referenced from the sheet with `Index` 2,
        // resolves to the second definition.
        DefinedName? definedName = _excelObjects.DefinedNames
            .Where(x => string.Equals(x.Name, reference.Name, _comparison))
            .Where(x => x.SheetIndex != 0 ? _excelObjects.Worksheets.TryGetValue(reference.Worksheet ?? _currentWorksheet ?? "", out Worksheet? w) && x.SheetIndex == w.Index + 1 : true)
            .OrderByDescending(x => x.SheetIndex)
            .FirstOrDefault();

        if (definedName != null)
        {
            yield return definedName;
            yield break;
        }

        // A name that is not a defined name falls back to a table, then to a pivot table, and
        // returns only the first match found.
        Table? table = _excelObjects.Tables.FirstOrDefault(x => string.Equals(x.Name, reference.Name, _comparison));

        if (table != null)
        {
            yield return table;
            yield break;
        }

        PivotTable? pivotTable = _excelObjects.PivotTables.FirstOrDefault(x => string.Equals(x.Name, reference.Name, _comparison));

        if (pivotTable != null)
        {
            yield return pivotTable;
            yield break;
        }
    }

    private IEnumerable<IExcelObject> InspectTableReference(ParserReference parserReference)
    {
        ParserReference reference = parserReference;

        // Only the table's name is matched; any column or item parts of the structured reference
        // are not used.
        Table? table = _excelObjects.Tables.FirstOrDefault(x => string.Equals(x.Name, reference.Name, _comparison));

        if (table != null)
        {
            yield return table;
            yield break;
        }
    }

    private IEnumerable<IExcelObject> InspectUserDefinedFunctions(FormulaAnalyzer parsedFormula)
    {
        // Only nodes the parser marks as user-defined function calls are inspected; built-in
        // functions are skipped.
        IEnumerable<Irony.Parsing.ParseTreeNode> nodes = parsedFormula.AllNodes.Where(node => ExcelFormulaParser.Is(node, "UDFunctionCall"));

        foreach (Irony.Parsing.ParseTreeNode? node in nodes)
        {
            string functionName = ExcelFormulaParser.GetFunction(node);

            // Excel UDF
            DefinedName? excelFunction = _excelObjects.DefinedNames.FirstOrDefault(x =>
            {
                if (!string.Equals(x.Name, functionName, StringComparison.OrdinalIgnoreCase)) return false;
                // The same scoping rule as for names, except that only the current sheet can make
                // a sheet-scoped function visible.
                if (x.SheetIndex != 0 && (_currentWorksheet == null || x.SheetIndex != _excelObjects.Worksheets[_currentWorksheet].Index + 1)) return false;

                // Only names whose formula starts with `=LAMBDA(` count as functions.
                return x.Formula?.StartsWith("=LAMBDA(") == true;
            });

            if (excelFunction != null)
            {
                yield return excelFunction;
                // A local LAMBDA match skips the external lookup for that call.
                continue;
            }

            // External reference to a UDF
            if (functionName.Contains('!'))
            {
                // The text before the first `!`, with single quotes trimmed, is compared to
                // external file names without case. For example, `'Tools.xlsm'!Calc` gives
                // `Tools.xlsm`.
                ExternalWorkbook? extFunction = _excelObjects.ExternalSources.OfType<ExternalWorkbook>()
                    .FirstOrDefault(x => string.Equals(x.FileName, functionName.Split('!')[0].Trim('\''), StringComparison.OrdinalIgnoreCase));
                
                if (extFunction != null)
                {
                    yield return extFunction;
                }
            }
        }
    }
}
