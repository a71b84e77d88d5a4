/*
 * Holds the results of analysing one workbook: workbook-wide collections plus per-worksheet
 * information keyed by sheet name. Each query picks the WorksheetInfo named by the range's
 * Worksheet and asks one of its maps about the given cells. The maps cover blocks, data types,
 * formulas, styles and cell classifications. Single-cell queries reject ranges of any other size.
 * Range queries take forEveryCell to choose between one value per cell and a reduced set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis.Model {
    public class ExcelAnalysis {
        public BlockCollection Blocks { get; set; }
        public CellCollection Cells { get; set; }
        public DefinedNameCollection DefinedNames { get; set; }
        public ExternalConnectionCollection ExternalConnections { get; set; }
        public ExternalLinkCollection ExternalLinks { get; set; }
        public FormulaCollection Formulas { get; set; }
        public ReferenceCollection References { get; set; }
        public Dictionary<VbaModule, VbaModuleInfo> VbaModules { get; set; }
        public Dictionary<string, WorksheetInfo> Worksheets { get; set; }

        /// <summary>
        /// Throws ArgumentException unless the range has exactly one cell. An unknown worksheet
        /// name throws from the dictionary lookup.
        /// </summary>
        public Block GetBlock(CellRange cell) {
            if (cell.CellCount != 1) {
                throw new ArgumentException("Cell range is not one cell!");
            }

            var blocks = Worksheets[cell.Worksheet].Blocks;

            return blocks.Get(cell.StartRow, cell.StartColumn);
        }

        /// <summary>
        /// With forEveryCell the map returns one entry per cell. Otherwise each block that overlaps
        /// the range is returned once.
        /// </summary>
        public IEnumerable<Block> GetBlocks(CellRange cellRange, bool forEveryCell = false) {
            var blocks = Worksheets[cellRange.Worksheet].Blocks;

            return forEveryCell
                ? blocks.Get(cellRange)
                : blocks.Where(block => block.Overlaps(cellRange));
        }

        /// <summary>
        /// Only the map for the given classification on the range's sheet is consulted.
        /// </summary>
        public bool HasCellsWith(CellClassification classification, CellRange cellRange) {
            var cellMap = Worksheets[cellRange.Worksheet].CellMaps[classification];
            return cellMap.HasOverlapWith(cellRange);
        }

        public List<CellRange> GetCellsWith(CellClassification classification, CellRange cellRange) {
            var cellMap = Worksheets[cellRange.Worksheet].CellMaps[classification];
            return cellMap.GetOverlapWith(cellRange);
        }

        public CellDataType GetDataType(CellRange cell) {
            if (cell.CellCount != 1) {
                throw new ArgumentException("Cell range is not one cell!");
            }

            var dataTypes = Worksheets[cell.Worksheet].DataTypes;

            return dataTypes.Get(cell.StartRow, cell.StartColumn);
        }

        /// <summary>
        /// Without forEveryCell repeated types are merged, so three number cells and one text cell
        /// give two entries.
        /// </summary>
        public IEnumerable<CellDataType> GetDataTypes(CellRange cellRange, bool forEveryCell = false) {
            var dataTypes = Worksheets[cellRange.Worksheet].DataTypes;

            return forEveryCell
                ? dataTypes.Get(cellRange)
                : dataTypes.Get(cellRange).Distinct();
        }

        public WorksheetFormula GetFormula(CellRange cell) {
            if (cell.CellCount != 1) {
                throw new ArgumentException("Cell range is not one cell!");
            }

            var formulas = Worksheets[cell.Worksheet].Formulas;

            return formulas.Get(cell.StartRow, cell.StartColumn);
        }

        /// <summary>
        /// Without forEveryCell a formula is returned once if any of its locations overlaps the
        /// range, even when most of its cells lie outside it.
        /// </summary>
        public IEnumerable<WorksheetFormula> GetFormulas(CellRange cellRange, bool forEveryCell = false) {
            var formulas = Worksheets[cellRange.Worksheet].Formulas;

            return forEveryCell
                ? formulas.Get(cellRange)
                : formulas.Where(formula => formula.Locations.Any(x => x.Overlaps(cellRange)));
        }

        public IEnumerable<IGrouping<WorksheetFormula, CellRange>> GetFormulaGroups(CellRange cellRange) {
            var formulaMap = Worksheets[cellRange.Worksheet].Formulas;

            return formulaMap.GetGrouping(cellRange);
        }

        /// <summary>
        /// A cell without a formula gives null from GetFormula, and that case returns an empty
        /// sequence. Otherwise the references are read for this cell, because one formula can have
        /// several locations.
        /// </summary>
        public IEnumerable<IReference> GetReferences(CellRange cell) {
            if (cell.CellCount != 1) {
                throw new ArgumentException("Cell range is not one cell!");
            }

            var formula = GetFormula(cell);
            if (formula is null) {
                return Enumerable.Empty<IReference>();
            }

            return formula.References[cell];
        }

        public int GetStyle(CellRange cell) {
            if (cell.CellCount != 1) {
                throw new ArgumentException("Cell range is not one cell!");
            }

            var styles = Worksheets[cell.Worksheet].Styles;

            return styles.Get(cell.StartRow, cell.StartColumn);
        }

        /// <summary>
        /// Without forEveryCell repeated style values are removed.
        /// </summary>
        public IEnumerable<int> GetStyles(CellRange cellRange, bool forEveryCell = false) {
            var styles = Worksheets[cellRange.Worksheet].Styles;

            return forEveryCell
                ? styles.Get(cellRange)
                : styles.Get(cellRange).Distinct();
        }
    }
}
