/*
 * Scans one Aspose.Cells worksheet and returns a WorksheetInfo with its cell maps, its used
 * dimensions and its formulas. Run walks the sheet's cells within the data bounds and gives each
 * one to CellAnalysis. Formula cells are routed to RegisterFormula, which dedupes formulas by
 * their R1C1 text so that cells sharing a relative formula share one WorksheetFormula. That cache
 * lives on the instance, not on a single Run call.
 */
using Aspose.Cells;
using Microsoft.Extensions.Logging;
using BellaTro.SourceInspector.Analysis.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BellaTro.SourceInspector.Analysis.Implementation
{
    public class WorksheetAnalysis
    {
        private readonly Worksheet _worksheet;
        private readonly Dictionary<string, WorksheetFormula> _uniqueFormulas;
        private readonly ILogger _logger;

        public WorksheetAnalysis(Worksheet worksheet, ILogger logger)
        {
            _worksheet = worksheet;
            _uniqueFormulas = new Dictionary<string, WorksheetFormula>();
            _logger = logger;
        }

        public WorksheetInfo Run()
        {
            // The range starts at the first cell and ends at the last row and column holding data.
            // Math.Max turns a negative maximum into 0, so the range always covers at least one
            // cell.
            var sheetDimensions = new CellRange(_worksheet.Name, 0, 0, Math.Max(_worksheet.Cells.MaxDataRow, 0), Math.Max(_worksheet.Cells.MaxDataColumn, 0));
            var worksheetFormulas = new WorksheetFormulas(sheetDimensions);

            var cellInspector = new CellAnalysis(_worksheet);

            foreach (var cell in _worksheet.Cells)
            {
                try
                {
                    // Now that _worksheet.Cells.MaxDataRow is actually respected, 
                    // Cells._worksheet.Cells.MaxRow and _worksheet.Cells.MaxDataRow is the same.
                    // So to check for this moment we must use MaxDataRow, because _worksheet.Cells returns cells beyond MaxDataRow.
                    if (cell.Row > sheetDimensions.EndRow || cell.Column > sheetDimensions.EndColumn)
                        continue;

                    // Every in-bounds cell goes to the inspector, formula or not, and the maps are
                    // read from it after the loop.
                    cellInspector.InspectCell(cell);

                    if (cell.IsFormula)
                        RegisterFormula(cell, worksheetFormulas);
                }
                catch (Exception ex)
                {
                    // Tags the exception with the failing cell's location. The bare throw then
                    // keeps the original stack trace.
                    ex.Data["ErrorMessage"] = $"Error at cell {new CellRange(cell)}";
                    throw;
                }
            }

            var maps = cellInspector.GetCellMaps();

            foreach (var formula in worksheetFormulas)
            {
                // Gives each formula an empty reference list for every entry of its Cells, keyed
                // by that entry.
                formula.References = formula.Cells.ToDictionary(x => x, x => new List<IReference>());
            }

            // Get all pivot tables on the worksheet
            foreach (var pivot in _worksheet.PivotTables.Select(x => x.TableRange1))
            {
                // Pivot table areas are added to the PivotTable map after cell inspection, so they
                // are marked whatever their cells contain.
                maps[CellClassification.PivotTable].AddCellRange(new CellRange(_worksheet.Name, pivot.StartRow, pivot.StartColumn, pivot.EndRow, pivot.EndColumn));
            }

            return new WorksheetInfo
            {
                CellMaps = maps,
                Dimensions = sheetDimensions,
                Formulas = worksheetFormulas
            };
        }

        private void RegisterFormula(Cell cell, WorksheetFormulas worksheetFormulas)
        {
            var r1C1Formula = cell.R1C1Formula;

            // Cells whose formulas differ only by relative offset share R1C1 text and so share one
            // entry. For example, =A1+1 in B1 and =A2+1 in B2 both read =RC[-1]+1.
            if (!_uniqueFormulas.TryGetValue(r1C1Formula, out WorksheetFormula formula))
            {
                try
                {
                    formula = new WorksheetFormula(_worksheet.Name, cell.Formula, r1C1Formula);
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, $"Unable to analyze formula in {cell.Worksheet.Name}!{cell.Name}");
                    formula = null;
                }

                // A formula that failed to parse is cached as null, so later cells with the same
                // text skip parsing and logging.
                _uniqueFormulas.Add(r1C1Formula, formula);

                if (formula != null)
                {
                    worksheetFormulas.Add(formula);
                }
            }

            if (formula != null)
            {
                // Every cell using this formula, the first one included, is recorded as a location
                // and mapped at its row and column.
                formula.Locations.Add(new CellRange(_worksheet.Name, cell.Row, cell.Column));
                worksheetFormulas.Set(cell.Row, cell.Column, formula);
            }
        }
    }
}
