/*
 * A formula reference to a defined name, identified by the name and an optional scope. It carries
 * no cell range, and all four anchoring flags report false.
 */
using System;

namespace BellaTro.RiskFinder.Analysis.Model {
    public class DefinedNameReference : IReference {
        public string Name { get; }
        public string Scope { get; }
        public CellRange CellRange => null;
        public bool IsAbsoluteStartRow => false;
        public bool IsAbsoluteStartColumn => false;
        public bool IsAbsoluteEndRow => false;
        public bool IsAbsoluteEndColumn => false;
        public int ReferenceIndex { get; set; }

        public DefinedNameReference(string name, string scope) {
            Name = name;
            Scope = scope;
        }

        /// <summary>
        /// Scope "Data" and name "Rate" give "Data!Rate", while a null scope gives just "Rate".
        /// </summary>
        public string GetFullName() {
            return (Scope is not null ? Scope + "!" : "") + Name;
        }

        #region Equals and GetHashCode

        /// <summary>
        /// Both strings are compared ordinally and case-sensitively, and ReferenceIndex takes no
        /// part.
        /// </summary>
        protected bool Equals(DefinedNameReference other) {
            return Name == other.Name && Scope == other.Scope;
        }

        public override bool Equals(object obj) {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DefinedNameReference)obj);
        }

        public override int GetHashCode() {
            return HashCode.Combine(Name, Scope);
        }

        #endregion
    }
}
