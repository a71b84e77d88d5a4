/*
 * Records the formulas that use each defined name that refers to something, keyed by the name
 * together with its scope. The constructor registers the names from the worksheet collection.
 * AddUsage then attaches formulas, and the query methods read them back by the same (name, scope)
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis.Model {
    public class DefinedNameCollection {
        private readonly MultiLookup<(string Name, string Scope), Formula> _usages;

        public int Count => _usages.Count;

        public DefinedNameCollection(WorksheetCollection worksheets) {
            var names = worksheets.Names.Where(x => x.RefersTo is not null).Select(definedName => {
                var name = definedName.Text;
                // A SheetIndex of 0 is taken as workbook-wide scope (null). Any other value n maps
                // to the sheet at position n - 1, and that sheet's name becomes the scope.
                var scope = definedName.SheetIndex == 0 ? null : worksheets[definedName.SheetIndex - 1].Name;
                return ( Name: name, Scope: scope );
            });
            _usages = new MultiLookup<(string Name, string Scope), Formula>(names);
        }

        /// <summary>
        /// Only names registered by the constructor accept usages, and an unknown key throws
        /// instead of adding an entry. The scope must match exactly, so a sheet-scoped name is not
        /// found under a null scope.
        /// </summary>
        public void AddUsage(string name, string scope, Formula formula) {
            if (_usages.Contains((name, scope))) {
                _usages.Add((name, scope), formula);
            } else {
                throw new ArgumentException($"Defined name '{(scope is null ? name : $"{scope}!{name}")}' does not exist.");
            }
        }

        public bool Contains(string name, string scope = null) {
            return _usages.Contains((name, scope));
        }

        /// <summary>
        /// Returns false both for an unknown name and for a known name that has no usages yet.
        /// </summary>
        public bool IsUsed(string name, string scope = null) {
            return _usages.TryGetValues((name, scope), out var usages) && usages.Count > 0;
        }

        /// <summary>
        /// Returns null, not an empty sequence, when the name and scope are not registered.
        /// </summary>
        public IEnumerable<Formula> GetUsedFormulas(string name, string scope = null) {
            if (!_usages.TryGetValues((name, scope), out var usages))
                return null;

            return usages;
        }

        /// <summary>
        /// Joins the locations of all the using formulas into one sequence, and returns null when
        /// the key is unknown.
        /// </summary>
        public IEnumerable<(ExcelObjectType ObjectType, string Location)> GetUsedLocations(string name, string scope = null) {
            if (!_usages.TryGetValues((name, scope), out var usages))
                return null;

            return usages.SelectMany(x => x.GetLocations());
        }

        public override string ToString() {
            return $"Count = {Count}";
        }
    }
}
