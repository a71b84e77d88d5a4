/*
 * Bundles the results for one worksheet: the classified cell maps, its dimensions and its formula
 * index.
 */
using System.Collections.Generic;

namespace BellaTro.SourceInspector.Analysis.Model {
    public class WorksheetInfo {
        public Dictionary<CellClassification, CellRangeMap> CellMaps { get; set; }
        public CellRange Dimensions { get; set; }
        public WorksheetFormulas Formulas { get; set; }
    }
}
