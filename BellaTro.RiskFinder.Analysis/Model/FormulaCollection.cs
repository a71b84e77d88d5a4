/*
 * Gathers the formulas of all worksheets into one flat list in the order given, and lets more
 * formulas be appended later.
 */
using System.Collections;
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Analysis.Model {
    public class FormulaCollection : IEnumerable<Formula> {
        private readonly List<Formula> _formulas;

        public int Count => _formulas.Count;

        public FormulaCollection(IEnumerable<WorksheetFormulas> worksheetFormulas) {
            _formulas = new List<Formula>();
            foreach (var worksheetFormula in worksheetFormulas) {
                _formulas.AddRange(worksheetFormula);
            }
        }

        /// <summary>
        /// Appends without checking for duplicates, so a formula added twice is also enumerated
        /// twice.
        /// </summary>
        public void Add(IEnumerable<Formula> formulas) {
            _formulas.AddRange(formulas);
        }

        public IEnumerator<Formula> GetEnumerator() {
            return _formulas.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public override string ToString() {
            return $"Count = {Count}";
        }
    }
}
