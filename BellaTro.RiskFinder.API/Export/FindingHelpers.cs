/*
 * Maps the four stored finding status keys to display labels and back; any other input, including
 * null, yields an empty string.
 */
namespace BellaTro.RiskFinder.API.Export;

public class FindingHelpers
{
	public static string GetStatusLabel(string status)
	{
		return status switch
		{
			"acceptable" => "Acceptable",
			"unacceptable" => "Unacceptable",
			"irrelevant" => "Irrelevant",
			"discussion" => "Up for discussion",
			_ => ""
		};
	}

	public static string GetFindingStatusFromLabel(string label)
	{
		return label switch
		{
			"Acceptable" => "acceptable",
			"Unacceptable" => "unacceptable",
			"Irrelevant" => "irrelevant",
			"Up for discussion" => "discussion",
			_ => ""
		};
	}
}
