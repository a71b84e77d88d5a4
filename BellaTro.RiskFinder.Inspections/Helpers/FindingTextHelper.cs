using System.Net;
using System.Text;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Inspections.Helpers;

public static class FindingTextHelper
{
	/// <summary>
	/// Create markdown table.
	/// </summary>
	/// <param name="items">Markdown table rows, where each item represents a row.</param>
	/// <param name="headers">Markdown table headers text.</param>
	/// <param name="valuesForRow">Function how to get values given a row item.</param>
	/// <typeparam name="T">Input item type.</typeparam>
	/// <returns>Complete md table.</returns>
	public static string CreateTable<T>(this IEnumerable<T> items, IReadOnlyList<string> headers, Func<T, IEnumerable<string>> valuesForRow)
	{
		var headersText = string.Join("|", headers);
		var headerDividersText = string.Join("|", headers.Select(_ => "---"));

		// Only cell values are escaped; header texts go in as given. The line breaks in this
		// template come from the source file, while rows are joined by \n. An empty item list
		// leaves the header and divider followed by an empty line.
		var rowsText = string.Join("\n", items.Select(item => "|" + string.Join("|", valuesForRow(item).Select(EscapeMarkdownTableValues)) + "|"));
		return $@"|{headersText}|
|{headerDividersText}|
{rowsText}";
	}

	private static string EscapeMarkdownTableValues(string text)
	{
		// Prevent newlines -> else we might create a new row
		// Doesn't work in VS Code's markdown preview, but does work in aspose
		// https://github.com/microsoft/vscode/issues/17817
		// This hack is not technically correct semantically, but is better than a broken table
		text = text.Replace("\n", "<br>");

		// Prevent | -> else we might end up in another column than the one we intended
		text = text.Replace("|", @"\|");

		// Prevent * -> ASCII "\*" needed otherwise it won't load in Aspose
		text = text.Replace("*", @"\*");

		return text;
	}

	public static string CreateDefinedNamesTable(this Workbook workbook, IEnumerable<Name> names)
	{
		string[] headers = new[] { "Name", "Formula", "Value", "Scope" };

		// Values are HTML-encoded here and then markdown-escaped again by CreateTable. A missing
		// formula or value shows as empty text, and a missing scope shows as Workbook.
		Func<Name, string[]> valuesForRow = name => new[] { name.Text, name.RefersTo ?? "", name.GetValue() ?? "", name.GetScope(workbook) ?? "Workbook" }
			.Select(value => WebUtility.HtmlEncode(value))
			.ToArray();
		return CreateTable(names, headers, valuesForRow);
	}

	/// <summary>
	/// Returns "" for no ranges. Above 35 ranges it returns only a count warning with no links.
	/// Otherwise it returns a quoted line linking every range, and a given message replaces the
	/// default sentence.
	/// </summary>
	public static string ApplyToAll(Workbook workbook, List<CellRange> formulaRanges, string? message = null)
	{
		if (formulaRanges.Count == 0)
			return "";

		if (formulaRanges.Count > 35)
			return $"\n\n> **Warning**: this issue affects {formulaRanges.Count} different places.";

		var formulaRangesText = ToPrettyCommas(formulaRanges, formulaRange => RalbevelLink.GoToCell(workbook, formulaRange).ToString());

		if (message != null)
			return "\n\n> " + message + " " + formulaRangesText;

		return "\n\n> Make sure to apply adjustments to all formulas in " + formulaRangesText + ".";
	}

	/// <summary>
	/// Joins items with commas and a final "and". [A, B, C] gives "A, B and C", [A, B] gives "A and
	/// B", a single item is returned alone, and none gives "".
	/// </summary>
	public static string ToPrettyCommas<T>(this IReadOnlyList<T> items, Func<T, string> stringSelector)
	{
		string PrefixSelector(int x)
		{
			if (x == 0)
				return "";
			if (x == items.Count - 1)
				return " and ";
			return ", ";
		}

		var builder = new StringBuilder();
		for (int i = 0; i < items.Count; i++)
		{
			builder.Append(PrefixSelector(i));
			builder.Append(stringSelector(items[i]));
		}
		return builder.ToString();
	}

	public static string ToPrettyCommas(this IReadOnlyList<string> items)
	{
		return ToPrettyCommas(items, x => x);
	}
}
