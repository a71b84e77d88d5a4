/*
 * A formula reference that points outside the workbook, identified by the external link and the
 * location text within it. Its CellRange is null and all four anchoring flags are false, so code
 * that reads CellRange must allow for null here.
 */
using System;

namespace BellaTro.RiskFinder.Analysis.Model {
    public class ExternalReference : IReference {
        public string ExternalLink { get; }
        public string LocationString { get; }
        public CellRange CellRange => null;
        public bool IsAbsoluteStartRow => false;
        public bool IsAbsoluteStartColumn => false;
        public bool IsAbsoluteEndRow => false;
        public bool IsAbsoluteEndColumn => false;
        public int ReferenceIndex { get; set; }

        public ExternalReference(string externalLink, string locationString) {
            ExternalLink = externalLink;
            LocationString = locationString;
        }

        #region Equals and GetHashCode

        /// <summary>
        /// Both strings are compared ordinally. ReferenceIndex is left out of equality and the
        /// hash, so two uses of the same external location are equal.
        /// </summary>
        protected bool Equals(ExternalReference other) {
            return ExternalLink == other.ExternalLink && LocationString == other.LocationString;
        }

        public override bool Equals(object obj) {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ExternalReference)obj);
        }

        public override int GetHashCode() {
            return HashCode.Combine(ExternalLink, LocationString);
        }

        #endregion
    }
}
