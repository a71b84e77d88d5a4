/*
 * Finds circular references among formula cells and defined names and reports each cycle as a
 * finding. Run first builds a link for every formula cell or used defined name that something
 * references. It then runs a depth-first search from each link through IsLocationCircular and
 * IsReferenceCircular, collecting each cycle into a chain. Chains are then given their formula
 * text and the parse nodes that point at the next link, dropped if some link has none, and
 * reversed to follow reference order. Aggregate later merges cell findings whose chains share a
 * signature. All search state lives in instance fields that Run fills and never clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using XLParser;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class CircularReference : WorkbookInspection
{
	public override int Id => 32;

	public override string Name => "Circular Reference";

	public override InspectionCategory Category => InspectionCategory.UnreliableCalculations;

	/// <summary>
	/// Per worksheet name, the formula cells that some reference points at; IsReferenceCircular
	/// intersects each reference with this map to find the next links.
	/// </summary>
	private readonly Dictionary<string, CellRangeMap> _referencedFormulas = new Dictionary<string, CellRangeMap>();
	/// <summary>
	/// Finished cycles; _chain is the cycle still being assembled while the recursion unwinds.
	/// </summary>
	private readonly List<List<Link>> _chains = new List<List<Link>>();
	private List<Link> _chain = new List<Link>();
	/// <summary>
	/// Every searchable link keyed by its hash code: the cell range hash for cells and the name
	/// hash for defined names. Lookups in IsLocationCircular must produce the same hashes.
	/// </summary>
	private readonly Dictionary<int, Link> _links = new Dictionary<int, Link>();

	/// <summary>
	/// Functions whose direct reference arguments are not highlighted as part of a chain; see
	/// ReferencesOutsideExcludedFunctions.
	/// </summary>
	private readonly HashSet<string> _excludedFunctions = new HashSet<string>
	{
		"CELL",
		"COLUMN",
		"COLUMNS",
		"INDIRECT",
		"OFFSET",
		"ROW",
		"ROWS"
	};

	/// <summary>
	/// Memoizes the result per reference; a result cut off by MaxRecursionDepth is not stored.
	/// </summary>
	private readonly Dictionary<CellReference, bool> _referenceCircularCache = new Dictionary<CellReference, bool>();
	private const int MaxRecursionDepth = 4000;
	/// <summary>
	/// Hash of the link where the search met a link still on its path, marking an open cycle; set
	/// back to null once unwinding reaches that link again.
	/// </summary>
	private int? _startingPoint;

	public CircularReference(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

	/// <summary>
	/// Because this is an iterator, the whole detection runs only when the result is first
	/// enumerated. After ReverseChains, chain[0] is the link where the cycle was detected, and its
	/// type chooses a cell finding or a workbook finding.
	/// </summary>
	public override IEnumerable<Finding> Run()
	{
		InitializeReferencedLocations();

		DetectCyclicChains();
		CollectRelevantReferences();
		ExcludeSameCellReferences();
		ReverseChains();

		foreach (var chain in _chains)
		{
			if (chain[0] is CellLink { Cell: {} cellRange })
			{
				yield return new CircularReferenceCellFinding
				{
					InspectionId = this.Id,
					Level = FindingLevel.Risk,
					DescriptionText = GetDescriptionText(),
					LocationText = GetLocationText(chain),
					ImprovementText = GetImprovementText(chain),
					DisplayLocation = GetDisplayLocation(chain),
					Formulas = chain.Select(x => x.LocationFormula).ToList(),
					FormulasHighlights = GetFormulaHighlights(chain),
					Locations = chain.Select(x => (x.ToString(), x.LocationFormula)).ToList(),
					Signature = GetSignatureLocations(chain).GetOrderedHashCode(),
					CellRanges = new List<CellRange>{cellRange}
				};
			}
			else
			{
				yield return new CircularReferenceWorkbookFinding
				{
					InspectionId = this.Id,
					Level = FindingLevel.Risk,
					DescriptionText = GetDescriptionText(),
					LocationText = GetLocationText(chain),
					ImprovementText = GetImprovementText(chain),
					DisplayLocation = GetDisplayLocation(chain),
					Formulas = chain.Select(x => x.LocationFormula).ToList(),
					FormulasHighlights = GetFormulaHighlights(chain),
					Locations = chain.Select(x => (x.ToString(), x.LocationFormula)).ToList(),
					Signature = GetSignatureLocations(chain).GetOrderedHashCode(),
				};
			}
		}
	}

	/// <summary>
	/// Yields one value per link for the signature. Cells give their R1C1 formula text, which is
	/// the same for copies of a formula at different positions, or else the worksheet name; defined
	/// names give the name.
	/// </summary>
	private IEnumerable<string> GetSignatureLocations(List<Link> chain)
	{
		foreach (var item in chain)
		{
			if (item is CellLink cellLink)
			{
				var worksheetFormula = _analysis.GetFormula(cellLink.Cell);
				yield return worksheetFormula?.FormulaR1C1 ?? cellLink.Cell.Worksheet;
			}
			else if (item is DefinedNameLink definedNameLink)
			{
				yield return definedNameLink.DefinedName;
			}
		}
	}

	/// <summary>
	/// Every finding passed in must implement ICircularReferenceFinding, or Cast throws when that
	/// finding is reached. Cell findings with the same level, worksheet and signature collapse into
	/// the first one seen, whose CellRanges gain the first range of each later one.
	/// </summary>
	public override IEnumerable<Finding> Aggregate(List<Finding> findings)
	{
		var groupedFindings = new Dictionary<int, CircularReferenceCellFinding>();
		foreach (var finding in findings.Cast<ICircularReferenceFinding>())
		{
			// Keep workbook findings
			if (finding is CircularReferenceWorkbookFinding workbookFinding)
			{
				yield return workbookFinding;
				continue;
			}

			if (finding is not CircularReferenceCellFinding cellFinding) continue;
			
			// Group cell findings
			var key = HashCode.Combine(cellFinding.Level, cellFinding.Worksheet, cellFinding.Signature);
			if (!groupedFindings.ContainsKey(key))
			{
				groupedFindings.Add(key, cellFinding);
			}
			else
			{
				groupedFindings[key].CellRanges.Add(cellFinding.FirstCellRange);
			}
		}

		foreach (var finding in groupedFindings.Values)
		{
			// The first range is the finding's own start cell and is skipped when it is a single
			// cell, so for ranges [B2, B3, B4] the text lists B3 and B4 with the plural wording.
			var cellsWithSimilarChain = finding.CellRanges.Skip(finding.FirstCellRange.CellCount <= 1 ? 1 : 0).ToList();
			if (cellsWithSimilarChain.Any())
			{
				var text = FindingTextHelper.ApplyToAll(_workbook, cellsWithSimilarChain,
					"Similar circular chains can be found starting from the cell" +
					(cellsWithSimilarChain.Count > 1 ? "s" : ""));
				finding.ImprovementText += text;
			}
			
			yield return finding;
		}
	}

	/// <summary>
	/// Creates links only for formula cells that some reference points at and for defined names the
	/// analysis reports as used, since nothing else can be reached from another formula.
	/// </summary>
	private void InitializeReferencedLocations()
	{
		foreach (var x in _analysis.Worksheets.Keys)
		{
			_referencedFormulas[x] =
				_analysis.References.GetReferencedPart(_analysis.Worksheets[x].CellMaps[CellClassification.Formula]);
		}

		foreach (var formula in _analysis.Formulas)
		{
			if (formula is WorksheetFormula worksheetFormula)
			{
				var referencedCells = worksheetFormula.Locations
											   .SelectMany(x => _analysis.References.GetReferencedRanges(x))
											   .SelectMany(x => x.GetAllCells());
				foreach (var referencedCell in referencedCells)
				{
					var link = new CellLink(referencedCell, formula);
					// TryAdd keeps the first link for a hash, so a cell covered by several formula
					// locations gets one link.
					_links.TryAdd(link.GetHashCode(), link);
				}
			}

			if (formula is SpreadsheetFormula { LocationType: ExcelObjectType.DefinedName } spreadsheetFormula)
			{
				var locationName = spreadsheetFormula.LocationName;
				string scope = null;
				// A scoped name such as Sheet1!Rate is split at the first '!' into scope and name
				// for the usage check, while the link keeps the full text as its name and key.
				var index = locationName.IndexOf('!');
				if (index != -1)
				{
					var scopeName = locationName.Substring(0, index);
					locationName = locationName.Substring(index + 1);
					scope = scopeName;
				}

				if (_analysis.DefinedNames.IsUsed(locationName, scope))
				{
					var link = new DefinedNameLink(spreadsheetFormula.LocationName, formula);
					_links.TryAdd(link.GetHashCode(), link);
				}
			}
		}
	}

	/// <summary>
	/// Starts a search from every link; links already finished return at once. The chain still open
	/// after the last search is kept as well, because a chain is otherwise stored only when the
	/// next cycle is found.
	/// </summary>
	private void DetectCyclicChains()
	{
		foreach (var hash in _links.Keys.ToArray())
		{
			IsLocationCircular(hash, 0);
		}

		if (_chain.Any())
		{
			_chains.Add(_chain);
		}
	}

	/// <summary>
	/// Walks backwards so RemoveAt does not shift chains not yet visited. Links are still in
	/// unwinding order, so each link's formula is searched for the link before it, and the first
	/// link's formula for the last one, the cycle's start. For A1 -&gt; B1 -&gt; A1 the chain is
	/// [B1, A1]: B1 is searched for A1, then A1 for B1.
	/// </summary>
	private void CollectRelevantReferences()
	{
		for (var i = _chains.Count - 1; i >= 0; i--)
		{
			var chain = _chains[i];

			Link lastChainItem = chain.Last();

			foreach (var x in chain)
			{
				x.LocationFormula = x is DefinedNameLink
					? x.Formula.FormulaA1
					: _workbook.GetFormula(((CellLink)x).Cell);
				x.ParsedLocationFormula = new FormulaAnalyzer(x.LocationFormula);

				x.HighlightReferences = ReferencesOutsideExcludedFunctions(x.ParsedLocationFormula.Root, lastChainItem,
					x.LocationFormula, (x as CellLink)?.Cell).ToList();

				// A link with no highlighted reference drops the whole chain, e.g. when its only
				// reference to the next link is a direct argument of an excluded function.
				if (x.HighlightReferences.Count == 0)
				{
					_chains.RemoveAt(i);
					break;
				}

				lastChainItem = x;
			}
		}
	}

	/// <summary>
	/// Returns the parse nodes in a formula that refer to the given link. A cell reference matches
	/// when its address, with $ signs and any sheet prefix removed, contains the link's cell on the
	/// link's worksheet. A table reference is first resolved relative to formulaCell. A defined
	/// name must equal the link's name text exactly. A reference node of the link's kind ends the
	/// descent whether it matches or not.
	/// </summary>
	private IEnumerable<ParseTreeNode> ReferencesOutsideExcludedFunctions(
		ParseTreeNode node,
		Link link,
		string formula,
		CellRange formulaCell = null)
	{
		if (link is CellLink cellLink)
		{
			if (node.IsCellReference())
			{
				string referenceString = node.GetFormulaString(formula).Replace("$", "");
				referenceString = referenceString.Contains('!')
					? referenceString.Split('!').Last()
					: referenceString;
				if (new CellRange(cellLink.Cell.Worksheet, referenceString).Contains(cellLink.Cell))
					yield return node;

				yield break;
			}

			if (node.IsTableReference() && formulaCell != null)
			{
				var referenceInfo = ExcelFormulaParser.GetParserReferences(node).First();
				var translatedReference = TableReferenceHelper.TranslateReference(_workbook, referenceInfo.Name,
						referenceInfo.TableColumns, referenceInfo.TableSpecifiers, formulaCell);
				if (translatedReference.Contains(cellLink.Cell))
					yield return node;

				yield break;
			}
		}

		if (link is DefinedNameLink definedNameLink)
		{
			if (node.IsDefinedNameReference())
			{
				if (node.GetFormulaString(formula) == definedNameLink.DefinedName)
					yield return node;

				yield break;
			}
		}

		if (node.IsFunction() && _excludedFunctions.Contains(node.GetFunction()))
		{
			// Arguments whose first grandchild node is a Reference are skipped; all other
			// arguments are searched as usual.
			foreach (var child in node.ChildNodes[1].ChildNodes)
			{
				if (!child.ChildNodes[0].ChildNodes[0].Is("Reference"))
				{
					foreach (var subNode in ReferencesOutsideExcludedFunctions(child, link, formula, formulaCell))
						yield return subNode;
				}
			}
		}
		else
		{
			foreach (var child in node.ChildNodes)
			{
				foreach (var subNode in ReferencesOutsideExcludedFunctions(child, link, formula, formulaCell))
					yield return subNode;
			}
		}
	}
	
	/// <summary>
	/// Removes one-link cell chains that have no highlighted reference.
	/// </summary>
	private void ExcludeSameCellReferences()
	{
		for (var i = _chains.Count - 1; i >= 0; i--)
		{
			var chain = _chains[i];
			if (chain.Count != 1) continue;
			var link = chain[0];

			if (link is CellLink && link.HighlightReferences.Count == 0)
			{
				_chains.RemoveAt(i);
			}
		}
	}
	
	/// <summary>
	/// Chains are built deepest link first while unwinding. Reversing puts the detection start
	/// first, followed by the links in the order their formulas reference each other.
	/// </summary>
	private void ReverseChains()
	{
		foreach (var x in _chains)
		{
			x.Reverse();
		}
	}

	/// <summary>
	/// Depth-first search over links. HasBeenChecked with IsCircular true means the link is on the
	/// current path, so meeting it again closes a cycle. Checked with IsCircular false means it
	/// finished earlier without one. Returns true while unwinding an open cycle, adding each link
	/// to _chain until the link named by _startingPoint is reached.
	/// </summary>
	private bool IsLocationCircular(int linkHash, int recursionDepth)
	{
		if (!_links.TryGetValue(linkHash, out Link link))
			return false;

		if (link.HasBeenChecked)
		{
			if (!link.IsCircular)
				return false;

			// A previous chain that has not been stored yet is stored before this cycle starts a
			// new one.
			if (_chain.Any())
			{
				_chains.Add(_chain);
				_chain = new List<Link>();
			}

			_startingPoint = linkHash;
			return true;
		}

		link.HasBeenChecked = true;
		link.IsCircular = true;

		// Cell links take the references of their formula at their own cell, not those of the
		// whole formula location.
		List<IReference> referencedLocations = link switch
		{
			DefinedNameLink definedNameLink => ((SpreadsheetFormula)definedNameLink.Formula).References,
			CellLink cellLink => ((WorksheetFormula)cellLink.Formula).References[cellLink.Cell],
			_ => throw new ArgumentException("Unknown link")
		};

		foreach (var reference in referencedLocations)
		{
			var isCircular = reference switch
			{
				CellReference x => IsReferenceCircular(x, recursionDepth + 1),
				TableReference x => IsReferenceCircular(new CellReference(x.CellRange, false, false, false, false), recursionDepth + 1),
				DefinedNameReference x => IsLocationCircular(x.GetFullName().GetHashCode(), recursionDepth + 1),
				_ => false
			};

			if (!isCircular)
				continue;

			// A true result with no open cycle means the cycle below already closed at its start.
			// The link is marked unchecked so a later search can visit it again.
			if (!_startingPoint.HasValue)
			{
				link.HasBeenChecked = false;
				continue;
			}

			// Links are added as the recursion unwinds, so the link that met the start comes first
			// and the start itself comes last.
			_chain.Add(link);
			link.IsCircular = false;
			if (_startingPoint == linkHash)
				_startingPoint = null;
			return true;
		}

		link.IsCircular = false;
		return false;
	}

	private bool IsReferenceCircular(CellReference cellReference, int recursionDepth)
	{
		if (_referenceCircularCache.TryGetValue(cellReference, out var circular))
			return circular;

		// Beyond this depth the reference counts as not circular, which bounds recursion on long
		// dependency chains.
		if (recursionDepth > MaxRecursionDepth)
			return false;

		// Only formula cells that some reference points at are followed, each looked up as a link
		// by its cell hash; Any stops at the first cell that reports a cycle.
		foreach (var overlap in _referencedFormulas[cellReference.CellRange.Worksheet]
										.GetOverlapWith(cellReference.CellRange))
		{
			var cells = overlap.GetAllCells();
			if (cells.Any(x => IsLocationCircular(x.GetHashCode(), recursionDepth + 1)))
			{
				_referenceCircularCache[cellReference] = true;
				return true;
			}
		}

		_referenceCircularCache[cellReference] = false;
		return false;
	}

	private static string GetDescriptionText() => CircularReferenceTexts.DescriptionText;

	/// <summary>
	/// HasBeenChecked and IsCircular hold the search state; the other settable properties are
	/// filled by CollectRelevantReferences for the finding texts.
	/// </summary>
	private abstract class Link
	{
		public Formula Formula { get; protected set; }
		public bool HasBeenChecked { get; set; }
		public bool IsCircular { get; set; }
		public string LocationFormula { get; set; }
		public FormulaAnalyzer ParsedLocationFormula { get; set; }
		public List<ParseTreeNode> HighlightReferences { get; set; }
	}

	private class DefinedNameLink : Link
	{
		public string DefinedName { get; }

		public DefinedNameLink(string definedName, Formula formula)
		{
			DefinedName = definedName;
			Formula = formula;
		}

		/// <summary>
		/// Must equal the hash IsLocationCircular computes from a reference's full name for that
		/// lookup to find this link.
		/// </summary>
		public override int GetHashCode()
		{
			return DefinedName.GetHashCode();
		}

		public override string ToString()
		{
			return DefinedName;
		}
	}

	private class CellLink : Link
	{
		public CellRange Cell { get; }

		public CellLink(CellRange cell, Formula formula)
		{
			Cell = cell;
			Formula = formula;
		}

		/// <summary>
		/// Equals the hash of the cell range itself, which IsReferenceCircular uses to look the
		/// link up.
		/// </summary>
		public override int GetHashCode()
		{
			return Cell.GetHashCode();
		}

		public override string ToString()
		{
			return Cell.ToString();
		}
	}

	/// <summary>
	/// A one-link chain uses the single-location template. Each table row holds a link to the
	/// defined names list or to the cell, beside the link's formula text.
	/// </summary>
	private string GetLocationText(List<Link> chain)
	{
		var singleCell = chain.Count == 1;
		var template = singleCell ? CircularReferenceTexts.LocationText1 : CircularReferenceTexts.LocationText2;
		var tableHeaders = new[] {"Location", "Formula"};
		var tableCellsFunc = new Func<Link, IEnumerable<string>>(link => new List<string>
		{
			link is DefinedNameLink ? RalbevelLink.OpenDefinedNames(_workbook).ToString(link.ToString(), false) : RalbevelLink.GoToCell(_workbook, ((CellLink)link).Cell, true).ToString(),
			link.LocationFormula
		});
		var table = FindingTextHelper.CreateTable(chain, tableHeaders, tableCellsFunc);

		return template.Replace("{{CircularReferencesTable}}", table)
					   .Replace("{CellOrDefinedName}", chain[0] is DefinedNameLink ? "defined name" : "cell");
	}

	private string GetImprovementText(List<Link> chain)
	{
		var singleCell = chain.Count == 1;
		var template = singleCell ? CircularReferenceTexts.ImprovementText1 : CircularReferenceTexts.ImprovementText2;
		bool containsCell = chain.Any(x => x is CellLink);
		bool containsDefinedName = chain.Any(x => x is DefinedNameLink);
		// E.g. a chain of two cells and one defined name gives "cells and defined names"; a chain
		// with no cells falls to the last arm.
		var cellsAndOrDefinedNames = containsCell switch
		{
			true when containsDefinedName => "cells and defined names",
			true => "cells",
			_ => "defined names"
		};

		return template.Replace("{CellsAndOrDefinedNames}", cellsAndOrDefinedNames);
	}

	private string GetDisplayLocation(List<Link> chain)
	{
		return chain[0].ToString();
	}

	/// <summary>
	/// Each link gets a flat list of start and end offsets of its highlighted references; a node at
	/// position 1 with length 2, such as A1 in =A1+1, gives [1, 3].
	/// </summary>
	private List<List<int>> GetFormulaHighlights(List<Link> chain)
	{
		return chain.Select(link =>
			link.HighlightReferences.SelectMany(x => new[]{x.Span.Location.Position, x.Span.Location.Position + x.Span.Length}).ToList()
		).ToList();
	}
}
