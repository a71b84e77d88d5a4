// Replacement for Aspose.Cells (a commercial library that cannot be had here): A1 address helpers, the
// library's exception and the licence call (nothing to check in a replacement).
using System;
using System.Text;

namespace Aspose.Cells
{
    public static class CellsHelper
    {
        /// <summary>0-based row and column to an A1 name ("A1" for 0, 0).</summary>
        public static string CellIndexToName(int row, int column) => ColumnIndexToName(column) + RowIndexToName(row);

        /// <summary>A1 name (with or without '$') to 0-based row and column.</summary>
        public static void CellNameToIndex(string cellName, out int row, out int column)
        {
            var name = cellName.Replace("$", "").Trim();
            var i = 0;
            while (i < name.Length && char.IsLetter(name[i]))
            {
                i++;
            }
            if (i == 0 || i == name.Length)
            {
                throw new CellsException(ExceptionType.InvalidData, $"Invalid cell name: {cellName}");
            }
            column = ColumnNameToIndex(name.Substring(0, i));
            row = RowNameToIndex(name.Substring(i));
        }

        public static string ColumnIndexToName(int column)
        {
            var sb = new StringBuilder();
            var n = column + 1;
            while (n > 0)
            {
                var rem = (n - 1) % 26;
                sb.Insert(0, (char)('A' + rem));
                n = (n - 1) / 26;
            }
            return sb.ToString();
        }

        public static int ColumnNameToIndex(string columnName)
        {
            var result = 0;
            foreach (var ch in columnName.Replace("$", "").Trim().ToUpperInvariant())
            {
                if (ch < 'A' || ch > 'Z')
                {
                    throw new CellsException(ExceptionType.InvalidData, $"Invalid column name: {columnName}");
                }
                result = result * 26 + (ch - 'A' + 1);
            }
            return result - 1;
        }

        public static string RowIndexToName(int row) => (row + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);

        public static int RowNameToIndex(string rowName)
        {
            if (!int.TryParse(rowName.Replace("$", "").Trim(), out var n))
            {
                throw new CellsException(ExceptionType.InvalidData, $"Invalid row name: {rowName}");
            }
            return n - 1;
        }

        /// <summary>An Excel date serial to a DateTime (1900 or 1904 date system).</summary>
        public static DateTime GetDateTimeFromDouble(double doubleValue, bool date1904) =>
            NPOI.SS.UserModel.DateUtil.GetJavaDate(doubleValue, date1904);
    }

    public class CellsException : Exception
    {
        public CellsException(ExceptionType code, string message, Exception innerException = null)
            : base(message, innerException)
        {
            Code = code;
        }

        public ExceptionType Code { get; }
    }

    /// <summary>Licensing of the replacement: there is no licence to check, so the name is accepted as it is.</summary>
    public class License
    {
        public void SetLicense(string licenseName)
        {
        }
    }
}
