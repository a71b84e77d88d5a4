/*
 * Root of the finding hierarchy. It holds ids, level and texts, while subclasses supply Type and
 * LinkToExcel and may replace DisplayLocation with a computed value.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public abstract class Finding
{
	public int Id { get; set; }

	public int InspectionId { get; set; }

	public FindingLevel Level { get; set; }

	public abstract FindingType Type { get; }

	public abstract ExcelLinkType LinkToExcel { get; }

	public virtual string DisplayLocation { get; set; }

	public string DescriptionText { get; set; }
	public string LocationText { get; set; }
	public string ImprovementText { get; set; }


	public PromptSuggestion PromptSuggestion { get; set; }
}
