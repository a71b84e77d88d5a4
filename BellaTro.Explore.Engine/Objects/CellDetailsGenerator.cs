/*
 * Counts the non-empty cells of one Aspose.Cells worksheet by kind and reports each distinct
 * formula as one or more rectangular blocks of adjacent cells. GetResult rebuilds the shared
 * _cellInfo and _formulas on every call, so counts from earlier calls are not carried over.
 * Formula cells are grouped by their R1C1 text. Each group is then split into blocks by a greedy
 * scan over the cells. The scan is tried in column order and in row order, and the order giving
 * fewer blocks is kept.
 */
using Aspose.Cells;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;
using Worksheet = Aspose.Cells.Worksheet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BellaTro.Explore.Engine.Objects
{
    public class CellDetailsGenerator
    {
        private readonly Worksheet _worksheet;
        private CellInfo _cellInfo;
        /// <summary>
        /// Keyed by R1C1 formula text; each enumerated entry is consumed as the sequence of cells
        /// sharing that text.
        /// </summary>
        private MultiLookup<string, Cell> _formulas;

        public CellDetailsGenerator(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public CellDetails GetResult()
        {
            _cellInfo = new CellInfo();
            _formulas = new MultiLookup<string, Cell>();

            foreach (var cell in _worksheet.Cells)
            {
                // A cell counts when it has a value or a formula; cells with neither are skipped
                // entirely.
                if (cell.Value != null || cell.Formula != null)
                {
                    UpdateCellInfo(cell);
                }
                if (cell.IsFormula)
                {
                    // R1C1 keying groups copied formulas: =A1 in B2 and =A2 in B3 both read
                    // =R[-1]C[-1], so they share one entry.
                    _formulas.Add(cell.R1C1Formula, cell);
                }
            }

            // ToList runs the lazy block generation here, while _formulas still holds this call's
            // cells.
            return new CellDetails
            {
                CellInfo = _cellInfo,
                UniqueFormulas = GenerateUniqueFormulas(_formulas).ToList()
            };
        }

        private void UpdateCellInfo(Cell cell)
        {
            _cellInfo.TotalCellCount++;
            if (cell.IsFormula)
            {
                _cellInfo.FormulaCellCount++;
            } else
            {
                _cellInfo.DataCellCount++;
            }
            // The value type is counted for data and formula cells alike, so a formula returning a
            // number also raises NumericCellCount.
            switch (cell.Type)
            {
                case CellValueType.IsBool:
                    _cellInfo.BooleanCellCount++;
                    break;
                case CellValueType.IsDateTime:
                    _cellInfo.DateTimeCellCount++;
                    break;
                case CellValueType.IsError:
                    _cellInfo.ErrorCellCount++;
                    break;
                case CellValueType.IsNumeric:
                    _cellInfo.NumericCellCount++;
                    break;
                case CellValueType.IsString:
                    _cellInfo.TextCellCount++;
                    break;
                case CellValueType.IsNull: 
                case CellValueType.IsUnknown:
                    // Ignore these
                    break;
                default:
                    // Any type not listed aborts the whole GetResult call.
                    throw new ArgumentOutOfRangeException(nameof(cell.Type), cell.Type, "Unknown cell type");
            }
        }

        private IEnumerable<UniqueFormula> GenerateUniqueFormulas(MultiLookup<string, Cell> formulas)
        {
            foreach (var formula in formulas)
            {
                var formulaBlocks = GetConsecutiveFormulaBlocks(formula);

                foreach (var formulaBlock in formulaBlocks)
                {
                    yield return new UniqueFormula
                    {
                        Worksheet = _worksheet.Name,
                        CellRange = CellUtility.GetCellAddress(formulaBlock.StartRow, formulaBlock.StartColumn, formulaBlock.EndRow, formulaBlock.EndColumn),
                        Formula = formulaBlock.Formula,
                        FormulaCount = formulaBlock.FormulaCount,
                        StartRow = formulaBlock.StartRow,
                        StartColumn = formulaBlock.StartColumn,
                        EndRow = formulaBlock.EndRow,
                        EndColumn = formulaBlock.EndColumn
                    };
                }
            }
        }

        /// <summary>
        /// Example: cells A1, C1 and A2 in column order give blocks A1:A2 and C1 (2 blocks). In row
        /// order they give A1, C1 and A2 (3 blocks), so column order wins. Ties go to row order.
        /// </summary>
        private static IEnumerable<FormulaBlock> GetConsecutiveFormulaBlocks(IEnumerable<Cell> formulaCells)
        {
            var byColumn = GenerateFormulaBlocks(formulaCells.OrderBy(x => x.Column).ThenBy(x => x.Row)).ToList();
            // One block cannot be improved on, so the row-order pass is skipped.
            if (byColumn.Count == 1)
            {
                // All cells in a single block is the minimum
                return byColumn;
            }
            var byRow = GenerateFormulaBlocks(formulaCells.OrderBy(x => x.Row).ThenBy(x => x.Column)).ToList();
            if (byColumn.Count < byRow.Count)
            {
                return byColumn;
            } else
            {
                return byRow;
            }
        }

        /// <summary>
        /// The input must hold at least one cell, since First throws on an empty sequence. Each
        /// cell is compared only with the current block, so once a block is yielded it is never
        /// extended again.
        /// </summary>
        private static IEnumerable<FormulaBlock> GenerateFormulaBlocks(IEnumerable<Cell> formulaCells)
        {
            var formulaBlock = new FormulaBlock(formulaCells.First());
            foreach (var formulaCell in formulaCells.Skip(1))
            {
                if (formulaBlock.IsConsecutive(formulaCell))
                {
                    formulaBlock.AddCell(formulaCell);
                }
                else
                {
                    yield return formulaBlock;
                    formulaBlock = new FormulaBlock(formulaCell);
                }
            }
            yield return formulaBlock;
        }

        /// <summary>
        /// Bounding box of a run of cells sharing a formula. FormulaCount is the number of cells
        /// added, which can be smaller than the box area.
        /// </summary>
        public class FormulaBlock
        {
            public string Formula { get; private set; }
            public int FormulaCount { get; private set; }
            public int StartRow { get; private set; }
            public int StartColumn { get; private set; }
            public int EndRow { get; private set; }
            public int EndColumn { get; private set; }

            public FormulaBlock(Cell cell)
            {
                AddCell(cell);
            }

            public void AddCell(Cell cell)
            {
                // A null Formula marks a block with no cells yet, so the first cell sets the
                // bounds and the text. The stored text is that first cell's A1 formula, not the
                // R1C1 key.
                if (Formula != null)
                {
                    FormulaCount++;
                    StartRow = Math.Min(StartRow, cell.Row);
                    StartColumn = Math.Min(StartColumn, cell.Column);
                    EndRow = Math.Max(EndRow, cell.Row);
                    EndColumn = Math.Max(EndColumn, cell.Column);
                } else
                {
                    Formula = cell.Formula;
                    FormulaCount = 1;
                    StartRow = cell.Row;
                    StartColumn = cell.Column;
                    EndRow = cell.Row;
                    EndColumn = cell.Column;
                }
            }

            public bool IsConsecutive(Cell cell)
            {
                // Accepts any cell inside the box or within one row or column of it, diagonals
                // included; a box B2:B3 accepts C4.
                return cell.Row >= StartRow - 1 && cell.Row <= EndRow + 1 && cell.Column >= StartColumn - 1 && cell.Column <= EndColumn + 1;
            }
        }
    }
}
