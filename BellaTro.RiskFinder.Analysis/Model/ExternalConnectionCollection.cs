/*
 * Tracks where each of a workbook's external connections is used. The constructor registers the
 * connections by name from the library's collection. AddUsage then records (object type, location)
 * pairs against a registered name. Lookups work by name or, in reverse, by location.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells.ExternalConnections;

namespace BellaTro.RiskFinder.Analysis.Model {
    public class ExternalConnectionCollection {
        private readonly Dictionary<string, HashSet<(ExcelObjectType ObjectType, string Location)>> _usages;

        public int Count => _usages.Count;

        public ExternalConnectionCollection(Aspose.Cells.ExternalConnections.ExternalConnectionCollection connections) {
            _usages = new Dictionary<string, HashSet<(ExcelObjectType, string)>>();

            foreach (ExternalConnection externalConnection in connections) {
                // Dictionary.Add throws if two connections share a name.
                _usages.Add(externalConnection.Name, new HashSet<(ExcelObjectType, string)>());
            }
        }

        /// <summary>
        /// A repeated location is ignored by the set, and an unregistered name throws instead of
        /// being added.
        /// </summary>
        public void AddUsage(string name, (ExcelObjectType ObjectType, string Location) location) {
            if (_usages.TryGetValue(name, out HashSet<(ExcelObjectType, string)> locations)) {
                locations.Add(location);
            } else {
                throw new ArgumentException($"External connection '{name}' does not exist.");
            }
        }

        public bool Contains(string name) {
            return _usages.ContainsKey(name);
        }

        /// <summary>
        /// Returns the stored set itself, so changes made through it reach the collection. Returns
        /// null for an unknown name.
        /// </summary>
        public ICollection<(ExcelObjectType ObjectType, string Location)> GetUsages(string name) {
            if (!_usages.TryGetValue(name, out var locations))
                return null;

            return locations;
        }

        /// <summary>
        /// Scans every connection and lazily yields the names whose usages contain the location.
        /// </summary>
        public IEnumerable<string> GetByLocation((ExcelObjectType ObjectType, string Location) location) {
            foreach (var (key, value) in _usages) {
                if (value.Contains(location)) {
                    yield return key;
                }
            }
        }

        public override string ToString() {
            return $"Count = {Count}";
        }

        /// <summary>
        /// A public GetEnumerator is enough for foreach over the connection names, even though the
        /// class implements no enumerable interface.
        /// </summary>
        public IEnumerator<string> GetEnumerator() {
            return _usages.Keys.GetEnumerator();
        }
    }
}
