/*
 * Collects the distinct places that use each external link name. Unlike connections, links are not
 * registered up front: a name appears on its first AddUsages call.
 */
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Analysis.Model {
    public class ExternalLinkCollection {
        private readonly Dictionary<string, HashSet<(ExcelObjectType ObjectType, string Location)>> _usages;

        public int Count => _usages.Count;

        public ExternalLinkCollection() {
            _usages = new Dictionary<string, HashSet<(ExcelObjectType, string)>>();
        }

        /// <summary>
        /// A new name gets an empty set and the locations are then merged, so overlapping calls
        /// keep each location once. An empty sequence still registers the name.
        /// </summary>
        public void AddUsages(string name, IEnumerable<(ExcelObjectType ObjectType, string Location)> locations) {
            if (!_usages.ContainsKey(name)) {
                _usages.Add(name, new HashSet<(ExcelObjectType, string)>());
            }

            _usages[name].UnionWith(locations);
        }

        public bool Contains(string name) {
            return _usages.ContainsKey(name);
        }

        /// <summary>
        /// Returns the stored set itself, or null for an unknown name.
        /// </summary>
        public ICollection<(ExcelObjectType ObjectType, string Location)> GetUsages(string name) {
            if (!_usages.TryGetValue(name, out var locations))
                return null;

            return locations;
        }

        public override string ToString() {
            return $"Count = {Count}";
        }
    }
}
