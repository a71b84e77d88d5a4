/*
 * A formula shared by one or more worksheet cells. Locations holds its areas and Cells expands
 * them into single-cell ranges, which are the keys of References. References is not created here
 * and must hold a list per cell before FormulaAnalysis registers into it. FormulaAnalysis later
 * fills ExtendedReferences per area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.SourceInspector.Analysis.Utility;
using XLParser;

namespace BellaTro.SourceInspector.Analysis.Model {
    public class WorksheetFormula : Formula {
        public CellRangeCollection Locations { get; }
        public IEnumerable<CellRange> Cells => Locations.SelectMany(x => x.GetAllCells());
        public string FormulaR1C1 { get; }
        public Dictionary<CellRange, List<IReference>> References { get; set; }
        public List<ExtendedReference> ExtendedReferences { get; set; }

        public WorksheetFormula(string worksheet, string formulaA1, string formulaR1C1) : base(formulaA1, worksheet, ExcelObjectType.CellRange) {
            Locations = new CellRangeCollection();
            FormulaR1C1 = formulaR1C1;
        }

        public override string GetLocationString() {
            // Five cells give the first cell followed by "(and 4 other cells)".
            return Locations.CellCount == 1 ? Locations.FirstCell.ToString() : $"{Locations.FirstCell}{$" (and {Locations.CellCount - 1} other cells)"}";
        }

        public override string ToString() {
            return $"({LocationType}, {string.Join(", ", Locations)}): {FormulaA1}";
        }

        /// <summary>
        /// The first cell reuses the stored text and parse. For any other cell, the text is read
        /// from the workbook and parsed again, because relative references read differently in each
        /// cell.
        /// </summary>
        public (string formulaA1, FormulaAnalyzer formula) GetLocationFormula(CellRange formulaCell, Workbook workbook) {
            if (formulaCell.Equals(Locations.FirstCell)) {
                return (FormulaA1, ParsedFormula);
            } else {
                string areaFormulaA1 = workbook.GetFormula(formulaCell);
                var areaFormula = new FormulaAnalyzer(areaFormulaA1);
                return (areaFormulaA1, areaFormula);
            }
        }
    }
}
