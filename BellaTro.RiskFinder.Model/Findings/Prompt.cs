/*
 * Describes a suggested prompt for a finding. A PromptSuggestion holds texts, a label, a selection
 * mode, an items format and PromptGroups, each a named list of PromptItem. Items default to
 * enabled. Their constructor never sets CellCount, so it stays 0 unless an object initializer
 * gives it. In PromptSuggestion only Groups has a public setter; every other member there is
 * init-only.
 */
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model.Findings
{
	public class PromptGroup
	{
		public PromptGroup(string name, List<PromptItem> items)
		{
			Name = name;
			Items = items;
		}

		public string Name { get; init; }

		public List<PromptItem> Items { get; init; }
	}

	public class PromptItem
	{
		public PromptItem(string value, string description, bool isEnabled = true)
		{
			Value = value;
			Description = description;
			IsEnabled = isEnabled;
		}

		public string Value { get; init; }
		public string Description { get; init; }

		public int CellCount { get; init; }

		public bool IsEnabled { get; init; }
	}

	public class PromptSuggestion
	{
		public string WorkflowText { get; init; }
		public string ChangeReportText { get; init; }
		public string ReportColumns { get; init; }
		public string TaskText { get; init; }
		public string Label { get; init; }
		public bool IsSingleSelection { get; init; }
		public PromptItemsFormat ItemsFormat { get; init; }
		public List<PromptGroup> Groups { get; set; }
	}
}
