/*
 * How prompt items are laid out: joined with commas, or as a list.
 */
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model.Findings;

public enum PromptItemsFormat
{
	Commas,
	List,
}
