using System;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis.Model {
    /// <summary>
    /// Pairs a reference with the formula cells that hold it and the range it points at.
    /// </summary>
    public class ExtendedReference {
        public IReference Reference { get; set; }
        public CellRange FormulaRange { get; set; }
        public CellRange ReferencedRange { get; set; }
        public int ReferenceIndex => Reference.ReferenceIndex;

        /// <summary>
        /// Transforms the extended reference such that the reference is with relation to a new target range.
        /// </summary>
        public ExtendedReference Transform(CellRange target) {
            var newFormulaRange = FormulaRange.Copy();
            if (FormulaRange.CellCount == 1 || target.Equals(ReferencedRange)) {
                // Keep formula range when it only consists of one cell, or when the target is same as when the BO was computed. 
                // Note: the FormulaRange could be bigger than a cell, because the BO is propagated, keeping the currently 
                // computed FormulaRange in mind. 
                return new ExtendedReference { Reference = Reference, FormulaRange = newFormulaRange, ReferencedRange = target };
            }

            var firstCell = FormulaRange.GetFirstCell();
            // These are the offsets of the reference start from the formula's first cell. Relative
            // parts move by these offsets as the formula is filled.
            int topDistance = Reference.CellRange.StartRow - firstCell.StartRow;
            int leftDistance = Reference.CellRange.StartColumn - firstCell.StartColumn;

            // newFormulaRange = FormulaRange expanded/shrunk to fit within the target range given the reference
            if (!Reference.IsAbsoluteEndRow && !Reference.CellRange.IsColumnReference) {
                // Rows 1–10 with a reference to rows 2–4 give topDistance 1 and RowCount 3. For a
                // target starting at row 6: max(1, 6-1-2) = 3, and row 3 refers to rows 4–6.
                newFormulaRange.StartRow = Math.Max(FormulaRange.StartRow, target.StartRow - topDistance - (Reference.CellRange.RowCount - 1));
            }
            if (!Reference.IsAbsoluteEndColumn && !Reference.CellRange.IsRowReference) {
                newFormulaRange.StartColumn = Math.Max(FormulaRange.StartColumn, target.StartColumn - leftDistance - (Reference.CellRange.ColumnCount - 1));
            }
            if (!Reference.IsAbsoluteStartRow && !Reference.CellRange.IsColumnReference) {
                // For a target ending at row 6: min(10, 6-1) = 5, so row 5 refers to rows 6–8 and
                // still starts inside the target.
                newFormulaRange.EndRow = Math.Min(FormulaRange.EndRow, target.EndRow - topDistance);
            }
            if (!Reference.IsAbsoluteStartColumn && !Reference.CellRange.IsRowReference) {
                newFormulaRange.EndColumn = Math.Min(FormulaRange.EndColumn, target.EndColumn - leftDistance);
            }

            return new ExtendedReference { Reference = Reference, FormulaRange = newFormulaRange, ReferencedRange = target };
        }
    }
}
