/*
 * Analyses one Aspose.Cells worksheet into a WorksheetInfo. A single pass over the cells feeds
 * CellAnalysis, records each cell's data type and style, and registers formulas. The resulting
 * cell maps, formulas and styles then go to BlockAnalysis, which finds the blocks. Once blocks are
 * set, each formula gets its clusters and an empty reference list per cell. Merged areas, pivot
 * table ranges and query table result ranges are added last. Formulas are shared by their R1C1
 * text, so copies of one formula across many cells use a single WorksheetFormula.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using Microsoft.Extensions.Logging;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis.Implementation
{
    public class WorksheetAnalysis
    {
        private readonly Worksheet _worksheet;
        /// <summary>
        /// Keyed by R1C1 formula text. A null value marks text that failed to parse, so later cells
        /// with the same text are not parsed again.
        /// </summary>
        private readonly Dictionary<string, WorksheetFormula> _uniqueFormulas;
        private readonly ILogger _logger;
        
        /// <summary>
        /// Minimum share of a candidate's bounding range that the formula's cells must cover, for
        /// example 6 of 10 cells.
        /// </summary>
        private const float FormulaClusterThreshold = 0.6f;

        public WorksheetAnalysis(Worksheet worksheet, ILogger logger)
        {
            _worksheet = worksheet;
            _uniqueFormulas = new Dictionary<string, WorksheetFormula>();
            _logger = logger;
        }

        public WorksheetInfo Run()
        {
            // Spans from row 0, column 0 to the last data row and column. Math.Max keeps each end
            // at 0 or more when MaxDataRow or MaxDataColumn is negative.
            var dimensions = new CellRange(_worksheet.Name, 0, 0, Math.Max(_worksheet.Cells.MaxDataRow, 0), Math.Max(_worksheet.Cells.MaxDataColumn, 0));
            var blocks = new WorksheetBlocks(dimensions);
            var dataTypes = new WorksheetDataTypes(dimensions);
            var formulas = new WorksheetFormulas(dimensions);
            var styles = new WorksheetStyles(dimensions);
            var cellAnalyzer = new CellAnalysis(_worksheet);

            foreach (Cell cell in _worksheet.Cells)
            {
                try
                {
                    if (cell.Row > dimensions.EndRow || cell.Column > dimensions.EndColumn)
                    {
                        // cell does not appear in the reported dimensions, 
                        // possibly due to issue in obtaining the correct dimensions of the worksheet.
                        continue;
                    }

                    cellAnalyzer.InspectCell(cell);
                    
                    if (cell.IsFormula)
                    {
                        RegisterFormula(cell, formulas);
                    }

                    dataTypes.Set(cell.Row, cell.Column, cell.Type);
                    // Cells without a style of their own are recorded with style index 0.
                    styles.Set(cell.Row, cell.Column, cell.IsStyleSet ? cell.SharedStyleIndex : 0);
                }
                catch (Exception ex)
                {
                    // Tags the exception with the failing cell's location. The plain throw then
                    // rethrows it with its stack trace intact.
                    ex.Data["ErrorMessage"] = $"Error at cell {new CellRange(cell)}";
                    throw;
                }
            }

            cellAnalyzer.Finish();
            var cellMaps = cellAnalyzer.GetCellMaps();

            var blockAnalyzer = new BlockAnalysis(_worksheet, cellMaps, formulas, styles);
            var blockList = blockAnalyzer.Run();

            // Blocks must be set before the formula loop below, because GetFormulaClusters looks
            // up the block of each formula location.
            blocks.SetBlocks(blockList);

            foreach (var formula in formulas)
            {
                formula.FormulaClusters = GetFormulaClusters(formula, blocks);
                // Each cell listed for the formula starts with an empty reference list.
                formula.References = formula.Cells.ToDictionary(x => x, x => new List<IReference>());
            }
            
            var mergedCells = new List<CellRange>();
            // Sorting by start row, then start column, puts MergedCells in reading order.
            foreach (var range in _worksheet.Cells.GetMergedAreas().OrderBy(x => x.StartRow).ThenBy(x => x.StartColumn))
            {
                mergedCells.Add(new CellRange(_worksheet.Name, range.StartRow, range.StartColumn, range.EndRow, range.EndColumn));
            }
            
            foreach (var pivotTable in _worksheet.PivotTables.Select(x => x.TableRange1))
            {
                cellMaps[CellClassification.PivotTable].AddCellRange(new CellRange(_worksheet.Name, pivotTable.StartRow, pivotTable.StartColumn, pivotTable.EndRow, pivotTable.EndColumn));
            }

            // Query tables without a result range are skipped.
            var queryTables = _worksheet.QueryTables.Select(x => x.ResultRange).Where(x => x != null).ToList();
            foreach (var queryTable in queryTables)
            {
                cellMaps[CellClassification.QueryTable].AddCellRange(new CellRange(queryTable));
            }

            return new WorksheetInfo
            {
                Blocks = blocks,
                CellMaps = cellMaps,
                DataTypes = dataTypes,
                Dimensions = dimensions,
                Formulas = formulas,
                MergedCells = mergedCells,
                Styles = styles
            };
        }

        private void RegisterFormula(Cell cell, WorksheetFormulas worksheetFormulas)
        {
            var r1c1Formula = cell.R1C1Formula;
            // Only the first cell with a given R1C1 text creates a WorksheetFormula. In R1C1 form,
            // =A1+1 in B1 and =A2+1 in B2 both read =RC[-1]+1, so they share one entry.
            if (!_uniqueFormulas.TryGetValue(r1c1Formula, out var formula))
            {
                try
                {
                    formula = new WorksheetFormula(_worksheet.Name, cell.Formula, r1c1Formula, cell.IsArrayFormula);
                }
                catch (System.Exception exception)
                {
                    // The failure is logged and cached as null, so this cell and any later cell
                    // with the same text are neither added nor mapped.
                    _logger.LogWarning(exception, "Unable to analyze formula in " + cell.Worksheet.Name + "!" + cell.Name);
                    formula = null;
                }

                _uniqueFormulas.Add(r1c1Formula, formula);

                if (formula != null)
                {
                    worksheetFormulas.Add(formula);
                }
            }

            if (formula != null)
            {
                // Any non-header cell of an array formula marks the shared formula as a multi-cell
                // array formula.
                if (cell.IsArrayFormula && !cell.IsArrayHeader)
                {
                    formula.IsMultiCellArrayFormula = true;
                }

                formula.Locations.Add(new CellRange(_worksheet.Name, cell.Row, cell.Column));

                worksheetFormulas.Set(cell.Row, cell.Column, formula);
            }
        }
        
        private List<CellRange> GetFormulaClusters(WorksheetFormula formula, WorksheetBlocks blocks)
        {
            // A formula used in a single cell has nothing to cluster with.
            if (formula.Locations.Count == 1)
            {
                return new List<CellRange>();
            }
            
            // Groups locations by the block that contains them; locations outside any block have a
            // null key and are dropped.
            var locationsPerBlock = formula.Locations.GroupBy(location => blocks.Get(location.StartRow, location.StartColumn)).Where(x => x.Key != null);
            var potentialClusters = DeterminePotentialClusters(locationsPerBlock);

            return CreateFormulaClusters(potentialClusters);
        }
        
         private static List<List<CellRange>> DeterminePotentialClusters(IEnumerable<IGrouping<Block, CellRange>> locationsPerBlock)
        {
            var potentialClusters = new List<List<CellRange>>();
            foreach (IGrouping<Block, CellRange> group in locationsPerBlock)
            {
                // Only single-row or single-column locations are kept, and at least two are needed
                // to form a cluster.
                var locations = group.Where(x => x.RowCount == 1 || x.ColumnCount == 1).ToList();
                if (locations.Count <= 1) continue;

                // When every location is one row high, the locations are split by row, and each
                // row with two or more becomes a candidate. The column case below works the same
                // way.
                if (locations.All(x => x.RowCount == 1))
                {
                    potentialClusters.AddRange(locations
                        .GroupBy(x => x.StartRow)
                        .Select(x => x.ToList())
                        .Where(x => x.Count > 1));
                }
                else if (locations.All(x => x.ColumnCount == 1))
                {
                    potentialClusters.AddRange(locations
                        .GroupBy(x => x.StartColumn)
                        .Select(x => x.ToList())
                        .Where(x => x.Count > 1));
                }
                else
                {
                    // When row and column shapes are mixed, the whole group becomes one candidate.
                    potentialClusters.Add(locations);
                }
            }

            return potentialClusters;
        }

        private static List<CellRange> CreateFormulaClusters(List<List<CellRange>> potentialClusters)
        {
            var formulaClusters = new List<CellRange>();
            foreach (var potentialCluster in potentialClusters)
            {
                var bounding = CellRangeHelper.GetBoundingRanges(potentialCluster);

                // If the bounding range of locations A1, A2 and A4 is A1:A4, then 3 ≥ 0.6 × 4 =
                // 2.4 and it is kept. For A1 and A5 (bound A1:A5), 2 < 3 and it is dropped.
                if (potentialCluster.Sum(x => x.CellCount) >= FormulaClusterThreshold * bounding.CellCount)
                {
                    formulaClusters.Add(bounding);
                }
            }

            return formulaClusters;
        }
    }
}
