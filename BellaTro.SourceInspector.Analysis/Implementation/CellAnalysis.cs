/*
 * Sorts worksheet cells into one range map per CellClassification. The constructor creates an
 * empty CellRangeMap for every enum value, InspectCell adds each passed cell to the maps it
 * qualifies for, and GetCellMaps returns the filled dictionary.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells;
using BellaTro.SourceInspector.Analysis.Model;

namespace BellaTro.SourceInspector.Analysis.Implementation {
    public class CellAnalysis {
        private readonly Dictionary<CellClassification, CellRangeMap> _cellMaps;

        public CellAnalysis(Worksheet worksheet) {
            this._cellMaps = new Dictionary<CellClassification, CellRangeMap>();
            foreach (CellClassification classification in Enum.GetValues(typeof(CellClassification))) {
                this._cellMaps[classification] = new CellRangeMap(worksheet);
            }
        }

        /// <summary>
        /// A cell with a formula goes into NonEmpty and Formula. A cell with only a value goes into
        /// NonEmpty and Data. A cell with neither is not recorded anywhere.
        /// </summary>
        public void InspectCell(Cell cell) {
            var hasFormula = cell.Formula != null;
            var hasValue = cell.Value != null;
            if (hasFormula || hasValue) {
                this._cellMaps[CellClassification.NonEmpty].AddCell(cell);
            }

            if (!hasFormula && hasValue) {
                this._cellMaps[CellClassification.Data].AddCell(cell);
            }

            if (hasFormula) {
                this._cellMaps[CellClassification.Formula].AddCell(cell);
            }
        }

        /// <summary>
        /// Returns the live dictionary, so later InspectCell calls still change what the caller
        /// holds.
        /// </summary>
        public Dictionary<CellClassification, CellRangeMap> GetCellMaps() {
            return this._cellMaps;
        }
    }
}
