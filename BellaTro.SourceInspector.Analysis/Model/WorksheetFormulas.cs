/*
 * Indexes a worksheet's formulas in two ways: in insertion order for enumeration, and in a
 * row-by-column grid sized from the worksheet dimensions. Add and Set are independent, so a
 * formula must be added once and Set for each of its cells to be found both ways. Grid indexes are
 * used exactly as given, with no offset from the start of the dimensions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BellaTro.SourceInspector.Analysis.Model {
    public class WorksheetFormulas : IReadOnlyList<WorksheetFormula> {
        private readonly List<WorksheetFormula> _formulas;
        private readonly WorksheetFormula[,] _lookup;

        public WorksheetFormulas(CellRange worksheetDimensions) {
            this._formulas = new List<WorksheetFormula>();
            this._lookup = new WorksheetFormula[worksheetDimensions.RowCount, worksheetDimensions.ColumnCount];
        }

        public void Add(WorksheetFormula formula) {
            this._formulas.Add(formula);
        }

        public void Set(int row, int column, WorksheetFormula formula) {
            this._lookup[row, column] = formula;
        }

        /// <summary>
        /// Coordinates at or past the grid size, as well as cells without a formula, give null
        /// instead of throwing.
        /// </summary>
        public WorksheetFormula Get(int row, int column) {
            if (row >= _lookup.GetLength(0) || column >= _lookup.GetLength(1)) {
                return null;
            }
            return this._lookup[row, column];
        }

        /// <summary>
        /// GetCells is bounded by the grid size, so cells outside the sheet are not looked up.
        /// </summary>
        public IEnumerable<WorksheetFormula> Get(CellRange cellRange) {
            return cellRange.GetCells(_lookup.GetLength(0), _lookup.GetLength(1)).Select(cell => Get(cell.Row, cell.Column)).Where(formula => formula != null);
        }

        /// <summary>
        /// Groups each cell that has a formula by that formula, as single-cell ranges on the
        /// range's sheet. A1:A3 sharing one formula gives one group of three cells.
        /// </summary>
        public IEnumerable<IGrouping<WorksheetFormula, CellRange>> GetGrouping(CellRange cellRange) {
            return cellRange.GetCells(_lookup.GetLength(0) - 1, _lookup.GetLength(1) - 1).Select(cell => new { Formula = Get(cell.Row, cell.Column), CellRange = new CellRange(cellRange.Worksheet, cell.Row, cell.Column) }).Where(x => x.Formula != null).GroupBy(x => x.Formula, x => x.CellRange);
        }


        public int Count => _formulas.Count;

        public WorksheetFormula this[int index] => this._formulas[index];

        public IEnumerator<WorksheetFormula> GetEnumerator() {
            return this._formulas.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return this._formulas.GetEnumerator();
        }
    }
}
