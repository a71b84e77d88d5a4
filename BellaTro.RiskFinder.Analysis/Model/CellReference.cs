/*
 * Represents a cell, row or column range and records which of its start and end rows and columns
 * carry a '$' anchor. The string constructors strip every '$' to build the CellRange, then read
 * the four flags from where the '$' signs stood. ToString works the other way and writes the '$'
 * signs back into the CellRange text. Equality and hashing cover the range and the four flags but
 * not ReferenceIndex.
 */
using System;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis.Model {
    public class CellReference : IReference {
        public CellRange CellRange { get; }
        public bool IsAbsoluteStartRow { get; }
        public bool IsAbsoluteStartColumn { get; }
        public bool IsAbsoluteEndRow { get; }
        public bool IsAbsoluteEndColumn { get; }
        public int ReferenceIndex { get; set; }

        public CellReference(CellRange cellRange, bool isAbsoluteStartRow = false, bool isAbsoluteStartColumn = false, bool isAbsoluteEndRow = false, bool isAbsoluteEndColumn = false) {
            CellRange = cellRange;
            IsAbsoluteStartRow = isAbsoluteStartRow;
            IsAbsoluteStartColumn = isAbsoluteStartColumn;
            IsAbsoluteEndRow = isAbsoluteEndRow;
            IsAbsoluteEndColumn = isAbsoluteEndColumn;
        }

        /// <summary>
        /// The worksheet is the text before the first "!" and the cell address is the text after
        /// the last "!".
        /// </summary>
        public CellReference(string address) : this(address.Split("!").First(), address.Split("!").Last()) { }

        /// <summary>
        /// A location with no ':' becomes both start and end, so "B3" gives start "B3" and end
        /// "B3".
        /// </summary>
        public CellReference(string worksheet, string cellAddress) : this(worksheet, cellAddress.Split(":").First(), cellAddress.Split(":").Last()) { }

        public CellReference(string worksheet, string startLocation, string endLocation) {
            string startLocationCleaned = startLocation.Replace("$", "");
            string endLocationCleaned = endLocation.Replace("$", "");

            CellRange = new CellRange(worksheet, startLocationCleaned, endLocationCleaned);
            // This is true only when both locations begin with a digit, as in the whole-row form
            // "1:3", and such forms get only row flags. An empty location throws here when [0] is
            // read.
            bool startIsNumber = Char.IsDigit(startLocationCleaned[0]) && Char.IsDigit(endLocationCleaned[0]);
            // In row forms a leading '$' makes the row absolute ("$1"). In cell and column forms
            // the row is absolute when a '$' comes after the first character, so "A$1" and "$A$1"
            // count but "$A1" does not.
            IsAbsoluteStartRow = startIsNumber ? startLocation.IndexOf('$') == 0 : startLocation.LastIndexOf('$') > 0;
            IsAbsoluteEndRow = startIsNumber ? endLocation.IndexOf('$') == 0 : endLocation.LastIndexOf('$') > 0;
            // Column flags come only from a leading '$', so "$A1" has an absolute column and a
            // relative row.
            IsAbsoluteStartColumn = !startIsNumber && startLocation.IndexOf('$') == 0;
            IsAbsoluteEndColumn = !startIsNumber && endLocation.IndexOf('$') == 0;
        }

        /// <summary>
        /// The range is copied through CellRange.Copy and ReferenceIndex is carried over, so the
        /// copy equals the original.
        /// </summary>
        public CellReference Copy() {
            return new CellReference(CellRange.Copy(), IsAbsoluteStartRow, IsAbsoluteStartColumn, IsAbsoluteEndRow, IsAbsoluteEndColumn) { ReferenceIndex = ReferenceIndex };
        }

        #region Equals and GetHashCode

        /// <summary>
        /// ReferenceIndex is not compared, so references that differ only in it are equal and hash
        /// alike.
        /// </summary>
        protected bool Equals(CellReference other) {
            return Equals(CellRange, other.CellRange) && IsAbsoluteStartRow == other.IsAbsoluteStartRow && IsAbsoluteStartColumn == other.IsAbsoluteStartColumn && IsAbsoluteEndRow == other.IsAbsoluteEndRow && IsAbsoluteEndColumn == other.IsAbsoluteEndColumn;
        }

        public override bool Equals(object obj) {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((CellReference)obj);
        }

        public override int GetHashCode() {
            return HashCode.Combine(CellRange, IsAbsoluteStartRow, IsAbsoluteStartColumn, IsAbsoluteEndRow, IsAbsoluteEndColumn);
        }

        #endregion

        #region ToString

        public override string ToString() {
            string str = CellRange.ToString();
            // This is -1 when the text has no '!'.
            int worksheetEnd = str.LastIndexOf('!');
            if (IsAbsoluteStartColumn) {
                str = str.Insert(worksheetEnd + 1, "$");
            }

            if (IsAbsoluteStartRow) {
                // The digit search starts at the '!', so digits in the sheet name are skipped. It
                // runs after the column '$' has been inserted, so the index already includes that
                // shift. Row numbers start with 1-9, so "S1!$A1" becomes "S1!$A$1".
                str = str.Insert(worksheetEnd + str.Substring(worksheetEnd).IndexOfAny(@"123456789".ToCharArray()), "$");
            }

            // The ':' is looked up after the start insertions, so the index matches the current
            // text. When the text has no ':', the end flags are not written.
            int locationEnd = str.LastIndexOf(':');
            if (IsAbsoluteEndColumn && locationEnd != -1) {
                str = str.Insert(locationEnd + 1, "$");
            }

            if (IsAbsoluteEndRow && locationEnd != -1) {
                // This uses the same digit search as the start row but begins at the ':', so
                // ":$B2" becomes ":$B$2".
                str = str.Insert(locationEnd + str.Substring(locationEnd).IndexOfAny(@"123456789".ToCharArray()), "$");
            }

            return str;
        }

        #endregion
    }
}
