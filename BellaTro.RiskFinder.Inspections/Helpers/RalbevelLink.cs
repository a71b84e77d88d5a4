using System.Net;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Inspections.Helpers;

public class RalbevelLink
{
	private readonly string _href;
	private readonly string _defaultText;

	public RalbevelLink(string method, string[] arguments, string defaultText)
	{
		_href = "ralbevel://" + method + "/" + string.Join("/", arguments.Select(WebUtility.UrlEncode));
		_defaultText = defaultText;
	}

	public override string ToString()
	{
		return ToString(_defaultText);
	}

	public string ToString(string displayText, bool isButton = false)
	{
		string cssClass = "ralbevel-link " + (isButton ? "ralbevel-button" : "ralbevel-inline");
		// Only the display text is HTML-encoded; the href is already URL-encoded by the
		// constructor.
		return $"<a href=\"{_href}\" class=\"{cssClass}\">{WebUtility.HtmlEncode(displayText)}</a>";
	}

	public static RalbevelLink GoToCell(Workbook workbook, CellRange cellRange, bool includeWorksheet = false)
	{
		// The href always carries the range without its worksheet, which is passed as its own
		// argument; includeWorksheet changes only the visible text.
		return new RalbevelLink("go-to-cell", new[] { workbook.FileName, cellRange.Worksheet, cellRange.ToString(false) }, cellRange.ToString(includeWorksheet));
	}

	public static RalbevelLink GoToOleObject(Workbook workbook, string worksheet, string objectName)
	{
		return new RalbevelLink("go-to-ole-object", new[] { workbook.FileName, worksheet, objectName }, objectName);
	}

	public static RalbevelLink GoToPicture(Workbook workbook, string worksheet, string pictureName)
	{
		return new RalbevelLink("go-to-picture", new[] { workbook.FileName, worksheet, pictureName }, pictureName);
	}

	public static RalbevelLink GoToWorksheet(Workbook workbook, string worksheet)
	{
		return new RalbevelLink("go-to-worksheet", new[] { workbook.FileName, worksheet }, worksheet);
	}

	public static RalbevelLink OpenConditionalFormats(Workbook workbook, string worksheet)
	{
		return new RalbevelLink("open-conditional-formats", new[] { workbook.FileName, worksheet }, worksheet);
	}

	public static RalbevelLink OpenConditionalFormats(Workbook workbook, CellRange cellRange, bool includeWorksheet = false)
	{
		return new RalbevelLink("open-conditional-formats", new[] { workbook.FileName, cellRange.Worksheet, cellRange.ToString(false) }, cellRange.ToString(includeWorksheet));
	}

	public static RalbevelLink OpenDataModel(Workbook workbook)
	{
		return new RalbevelLink("open-data-model", new[] { workbook.FileName }, "Manage Data Model");
	}

	public static RalbevelLink OpenDataValidation(Workbook workbook, CellRange cellRange, bool includeWorksheet = false)
	{
		return new RalbevelLink("open-data-validation", new[] { workbook.FileName, cellRange.Worksheet, cellRange.ToString(false) }, cellRange.ToString(includeWorksheet));
	}

	public static RalbevelLink OpenDefinedNames(Workbook workbook)
	{
		return new RalbevelLink("open-defined-names", new[] { workbook.FileName }, "Open Name Manager");
	}

	public static RalbevelLink OpenExternalLinks(Workbook workbook, string linkName)
	{
		// The link name is only the display text and is not put in the href.
		return new RalbevelLink("open-external-links", new[] { workbook.FileName }, linkName);
	}

	public static RalbevelLink OpenNumberFormat(Workbook workbook, CellRange cellRange, bool includeWorksheet = false)
	{
		return new RalbevelLink("open-number-format", new[] { workbook.FileName, cellRange.Worksheet, cellRange.ToString(false) }, cellRange.ToString(includeWorksheet));
	}

	public static RalbevelLink OpenOptions(Workbook workbook, string section)
	{
		return new RalbevelLink("open-options", new[] { workbook.FileName, section }, section.CapitalizeFirstLetter() + " Options");
	}

	public static RalbevelLink OpenVba(Workbook workbook, string? module = null, int firstLine = -1, int lastLine = -1)
	{
		var arguments = new List<string>() { workbook.FileName };
		string text = "Open VBA";
		if (module != null)
		{
			text = module;
			arguments.Add(module);
			if (firstLine != -1 && lastLine != -1)
			{
				arguments.Add(firstLine + ":" + lastLine);
				text += $", lines {firstLine}:{lastLine}";
			}
			else if (firstLine != -1)
			{
				arguments.Add(firstLine.ToString());
				text += $", line {firstLine}";
			}
		}
		return new RalbevelLink("open-vba", arguments.ToArray(), text);
	}
}
