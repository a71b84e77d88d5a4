// Replacement for Aspose.Cells (a commercial library that cannot be had here): A1 formulas to relative R1C1
// notation ("=R[-1]C+1"), the same text for copies of one formula.
using System.Text;
using System.Text.RegularExpressions;

namespace Aspose.Cells
{
    internal static class FormulaR1C1
    {
        // Column range (A:C), row range (1:3) or cell (A1, $A$1); not part of a longer name or a function call.
        private static readonly Regex Reference = new(
            @"(?<![A-Za-z0-9_.\\])(?:" +
            @"(?<c1a>\$?)(?<c1>[A-Za-z]{1,3}):(?<c2a>\$?)(?<c2>[A-Za-z]{1,3})(?![A-Za-z0-9_(!.])" +
            @"|(?<r1a>\$?)(?<r1>\d{1,7}):(?<r2a>\$?)(?<r2>\d{1,7})(?![A-Za-z0-9_(!.])" +
            @"|(?<ca>\$?)(?<c>[A-Za-z]{1,3})(?<ra>\$?)(?<r>\d{1,7})(?![A-Za-z0-9_(!.\[])" +
            @")", RegexOptions.Compiled);

        internal static string ToR1C1(string formula, int row, int column) =>
            Rewrite(formula, text => Convert(text, row, column));

        /// <summary>Moves the relative references of an A1 formula by the given rows and columns.</summary>
        internal static string Shift(string formula, int rows, int columns) =>
            rows == 0 && columns == 0 ? formula : Rewrite(formula, text => Reference.Replace(text, m =>
            {
                string Col(string a, string c) => a == "$" ? a + c : CellsHelper.ColumnIndexToName(Wrap(CellsHelper.ColumnNameToIndex(c) + columns, 16384));
                string Row(string a, string r) => a == "$" ? a + r : CellsHelper.RowIndexToName(Wrap(int.Parse(r) - 1 + rows, 1048576));
                if (m.Groups["c1"].Success)
                {
                    return Col(m.Groups["c1a"].Value, m.Groups["c1"].Value) + ":" + Col(m.Groups["c2a"].Value, m.Groups["c2"].Value);
                }
                if (m.Groups["r1"].Success)
                {
                    return Row(m.Groups["r1a"].Value, m.Groups["r1"].Value) + ":" + Row(m.Groups["r2a"].Value, m.Groups["r2"].Value);
                }
                if (CellsHelper.ColumnNameToIndex(m.Groups["c"].Value) > 16383 || int.Parse(m.Groups["r"].Value) > 1048576)
                {
                    return m.Value;
                }
                return Col(m.Groups["ca"].Value, m.Groups["c"].Value) + Row(m.Groups["ra"].Value, m.Groups["r"].Value);
            }));

        private static int Wrap(int value, int size) => ((value % size) + size) % size;

        /// <summary>Applies a rewrite to the parts of a formula outside string literals and quoted sheet names.</summary>
        private static string Rewrite(string formula, System.Func<string, string> rewrite)
        {
            var result = new StringBuilder();
            var plain = new StringBuilder();
            for (var i = 0; i < formula.Length; i++)
            {
                var ch = formula[i];
                if (ch == '"' || ch == '\'')
                {
                    result.Append(rewrite(plain.ToString()));
                    plain.Clear();
                    var end = i + 1;
                    while (end < formula.Length)
                    {
                        if (formula[end] == ch)
                        {
                            if (end + 1 < formula.Length && formula[end + 1] == ch)
                            {
                                end += 2;
                                continue;
                            }
                            break;
                        }
                        end++;
                    }
                    end = System.Math.Min(end, formula.Length - 1);
                    result.Append(formula, i, end - i + 1);
                    i = end;
                }
                else
                {
                    plain.Append(ch);
                }
            }
            result.Append(rewrite(plain.ToString()));
            return result.ToString();
        }

        private static string Convert(string text, int row, int column) => Reference.Replace(text, m =>
        {
            if (m.Groups["c1"].Success)
            {
                return Col(m.Groups["c1a"].Value, m.Groups["c1"].Value, column) + ":" + Col(m.Groups["c2a"].Value, m.Groups["c2"].Value, column);
            }
            if (m.Groups["r1"].Success)
            {
                return Row(m.Groups["r1a"].Value, m.Groups["r1"].Value, row) + ":" + Row(m.Groups["r2a"].Value, m.Groups["r2"].Value, row);
            }
            var c = CellsHelper.ColumnNameToIndex(m.Groups["c"].Value);
            var r = int.Parse(m.Groups["r"].Value) - 1;
            if (c > 16383 || r > 1048575 || r < 0)
            {
                return m.Value;
            }
            return Row(m.Groups["ra"].Value, m.Groups["r"].Value, row) + Col(m.Groups["ca"].Value, m.Groups["c"].Value, column);
        });

        private static string Row(string absolute, string text, int row)
        {
            var r = int.Parse(text) - 1;
            return absolute == "$" ? "R" + (r + 1) : r == row ? "R" : $"R[{r - row}]";
        }

        private static string Col(string absolute, string text, int column)
        {
            var c = CellsHelper.ColumnNameToIndex(text);
            return absolute == "$" ? "C" + (c + 1) : c == column ? "C" : $"C[{c - column}]";
        }
    }
}
