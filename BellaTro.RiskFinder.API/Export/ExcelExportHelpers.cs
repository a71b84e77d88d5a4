/*
 * Formats text and values for the Excel export: byte counts become readable sizes, HTML tags are
 * removed, markdown is flattened into plain lines with tables turned into dash lists, and text is
 * capped to a length. Finding extensions pick each type's location, place and formula text.
 * GetFindIt chains StripHtml, StripMarkdown and TruncateText in that order.
 */
using MarkdownDeep;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Model.Findings;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace BellaTro.RiskFinder.API.Export;

internal static class ExcelExportHelpers
{
	/// <summary>
	/// Divides by 1024 while the rounded value is still at least 1000, so 1000 bytes with two
	/// decimals already becomes "0.98 KB", and 1536 becomes "1.50 KB". Number separators follow the
	/// current culture.
	/// </summary>
	public static string FormatBytes(long bytes, int decimals = 1)
	{
		string[] suffix = ["bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB"];
		if (bytes < 0) return "-" + FormatBytes(-bytes);
		int i = 0;
		decimal dblBytes = bytes;

		while (Math.Round(dblBytes, decimals) >= 1000)
		{
			dblBytes /= 1024;
			i++;
		}

		return $"{dblBytes.ToString("n" + decimals)} {suffix[i]}";
	}

	/// <summary>
	/// Removes text from a '&lt;' that is followed by a letter or '/' up to the next '&gt;', so "a
	/// &lt; b" stays while "&lt;b&gt;x&lt;/b&gt;" becomes "x".
	/// </summary>
	public static string StripHtml(string text)
	{
		return Regex.Replace(text, "<[a-zA-Z/].*?>", string.Empty);
	}

	public static string StripMarkdown(string text)
	{
		text = text.Replace('`', '\''); // ` can create a monospace font when converting md to html

		// Create html from markdown
		var converter = new Markdown()
		{
			SummaryLength = -1
		};
		text = converter.Transform(text);

		// Turns the remaining "* " sequences into new lines that start with "- ".
		text = text.Replace("* ", "\n- ").Trim();

		// Custom formatting for tables
		text = StripMarkdownTable(text);

		return text;
	}

	/// <summary>
	/// Only the first line starting with "|---|" marks a table; without one, the text comes back
	/// unchanged. The line above it keeps only the text before its first '|' as a label. Each later
	/// row becomes "- " plus the cells between its first and last '|', and text after the last '|'
	/// follows as its own paragraph, so "|a|b|note" gives "- a, b" and then "note".
	/// </summary>
	public static string StripMarkdownTable(string text)
	{
		var lines = text.Split("\n");

		var headerIndex = Array.FindIndex(lines, x => x.StartsWith("|---|"));
		if (headerIndex == -1)
			return text;

		var builder = new StringBuilder();

		for (var i = 0; i < lines.Length; i++)
		{
			var line = lines[i];

			if (i == headerIndex - 1)
			{
				// Set table header as label if exists
				if (line.IndexOf('|') > 0)
				{
					builder.Append(line.Substring(0, line.IndexOf('|')).Trim());
					builder.Append("\n");
					builder.Append("\n");
				}
			}
			else if (i == headerIndex)
			{
				// Skip horizontal line
			}
			else
			{
				if (i > headerIndex && line.StartsWith('|'))
				{
					// Table row
					var lineCells = line.Split('|');

					builder.Append("- " + string.Join(", ", lineCells.Skip(1).SkipLast(1)));
					builder.Append("\n");

					// Set note as text if exists
					if (!string.IsNullOrEmpty(lineCells.Last()))
					{
						builder.Append("\n");
						builder.Append(lineCells.Last().Trim());
						builder.Append("\n");
					}
				}
				else
				{
					// Not related to table 
					builder.Append(line);
					builder.Append("\n");
				}
			}
		}

		return builder.ToString().Trim();
	}

	public static string TruncateText(string input, int size)
	{
		// Null and strings shorter than size come back unchanged; longer ones keep their first
		// size characters.
		if (input == null || input.Length < size)
		{
			return input;
		}

		return input.Substring(0, size);
	}
}

internal static class FindingExtensions
{
	internal static string GetLocation(this Finding finding)
	{
		// Arms are tried in order, so a finding that matches several types gets the first match's
		// text; unmatched types give an empty string.
		return finding switch
		{
			DefinedNameFinding => "Defined name",
			WorksheetFinding worksheetFinding => worksheetFinding.Worksheet,
			VbaModuleFinding vbaFinding => vbaFinding.ModuleName,
			VbaFinding => "VBA Project",
			WorkbookFinding => "Workbook",
			_ => ""
		};
	}

	internal static string GetPlace(this Finding finding)
	{
		return finding switch
		{
			DefinedNameFinding definedNameFinding => definedNameFinding.Name,
			CellFinding cellFinding => string.Join(", \n", cellFinding.CellRanges.Select(x => x.ToString(false))),
			VbaProcedureFinding vbaProcedureFinding => $"Lines {vbaProcedureFinding.Location.StartLine}:{vbaProcedureFinding.Location.EndLine}",
			_ => ""
		};
	}

	internal static string GetFormula(this Finding finding)
	{
		return finding switch
		{
			DefinedNameFinding definedNameFinding => definedNameFinding.Formula,
			FormulaFinding formulaFinding => formulaFinding.Formula,
			_ => ""
		};
	}

	internal static string GetFindIt(this Finding finding)
	{
		var text = ExcelExportHelpers.StripMarkdown(ExcelExportHelpers.StripHtml(finding.LocationText));
		return ExcelExportHelpers.TruncateText(text, ExcelExportConstants.CellValueMaxLength);
	}
}
