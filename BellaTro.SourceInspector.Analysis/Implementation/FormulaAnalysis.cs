/*
 * Resolves each formula's parsed references into cell, defined-name and table references and
 * attaches them to the formula. Run creates a fresh result with a DefinedNameCollection. For every
 * formula it calls ProcessFormula, then CreateExtendedReferences for worksheet formulas; the
 * second step pairs the per-cell reference lists that the first one filled. The sheet-name and
 * table-name sets built in the constructor decide which references resolve. Any exception is
 * tagged with the formula's location and text and then rethrown.
 */
using Aspose.Cells;
using Irony.Parsing;
using BellaTro.SourceInspector.Analysis.Model;
using BellaTro.SourceInspector.Analysis.Utility;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using XLParser;
using ReferenceType = XLParser.ReferenceType;

namespace BellaTro.SourceInspector.Analysis.Implementation {
	public class FormulaAnalysis {
		private readonly Workbook _workbook;
		private readonly FormulaCollection _formulas;
		/// <summary>
		/// Display names of all tables in the workbook; ProcessFormula uses them to turn
		/// user-defined names into table references. Matching is case-sensitive under the default
		/// string comparer.
		/// </summary>
		private readonly HashSet<string> _tables;
		/// <summary>
		/// Known sheet names; CreateCellReference drops local references to sheets missing from
		/// this set. DetermineWorksheet adds sheet names from external 3D references to it.
		/// </summary>
		private readonly HashSet<string> _worksheets;
		/// <summary>
		/// Replaced on each Run call and read by the helper methods, so they depend on Run having
		/// set it first.
		/// </summary>
		private FormulaAnalysisResult _result;

		public FormulaAnalysis(Workbook workbook, FormulaCollection formulas) {
			this._workbook = workbook;
			this._formulas = formulas;
			this._tables = _workbook.Worksheets.SelectMany(x => x.ListObjects).Select(x => x.DisplayName).ToHashSet();
			this._worksheets = _workbook.Worksheets.Select(x => x.Name).ToHashSet();
		}

		public FormulaAnalysisResult Run(CancellationToken cancellationToken) {
			// Cancellation is checked once before setup and then before each formula, so a formula
			// already in progress always finishes.
			cancellationToken.ThrowIfCancellationRequested();
			this._result = new FormulaAnalysisResult {
				DefinedNames = new DefinedNameCollection(this._workbook.Worksheets)
			};
			foreach (Formula formula in this._formulas) {
				try {
					cancellationToken.ThrowIfCancellationRequested();
					ProcessFormula(formula);
					if (formula is WorksheetFormula wsFormula) {
						CreateExtendedReferences(wsFormula);
					}
				} catch (System.Exception e) {
					// The throw statement without an operand keeps the original stack trace;
					// callers find the location in Data under "ErrorMessage".
					e.Data["ErrorMessage"] = $"Error at formula in {formula.GetLocationString()}: {formula.FormulaA1}";
					throw;
				}
			}

			return _result;
		}

		private void ProcessFormula(Formula formula) {
			if (formula.ParsedFormula == null) return;

			// Maps the function-argument nodes of each formula part (after SkipToRelevant) to that
			// part, so a reference found at one of these nodes can record its index on the part.
			var formulaParts = new Dictionary<ParseTreeNode, FormulaPart>();
			foreach (var formulaPart in formula.FormulaParts) {
				foreach (var node in formulaPart.FunctionArguments.Select(x => ExcelFormulaParser.SkipToRelevant(x))) {
					formulaParts[node] = formulaPart;
				}
			}


			// Parser references and tree nodes are zipped pairwise, and their position becomes
			// ReferenceIndex. Every sheet of a 3D range shares that index.
			foreach (var ((reference, referenceNode), index) in formula.ParsedFormula.ParserReferences().Zip(formula.ParsedFormula.References()).WithIndex()) {
				var worksheets = DetermineWorksheet(reference, formula);
				// A first and a last sheet together mean a range across sheets, such as
				// Sheet1:Sheet3!A1.
				if (reference.Worksheet != null && reference.LastWorksheet != null) {
					formula.HasMultipleSheetReference = true;
				}
				// A name equal to a table's display name is treated as a reference to the whole
				// table, with no column and no specifier.
				if (reference.ReferenceType == ReferenceType.UserDefinedName && _tables.Contains(reference.Name)) {
					reference.ReferenceType = XLParser.ReferenceType.Table;
					reference.TableColumns = [];
					reference.TableSpecifiers = [];
				}
				switch (reference.ReferenceType) {
					case ReferenceType.Cell:
					case ReferenceType.VerticalRange:
					case ReferenceType.HorizontalRange:
					case ReferenceType.CellRange:
						// One cell reference is made per resolved sheet. A null result, for an
						// unknown local sheet, is skipped and neither registered nor indexed.
						foreach (var worksheet in worksheets) {
							var cellReference = CreateCellReference(reference, worksheet);
							if (cellReference != null) {
								cellReference.ReferenceIndex = index;
								RegisterCellReference(formula, cellReference);
								if (formulaParts.TryGetValue(referenceNode, out var part)) {
									part.ReferenceIndices.Add(index);
								}
							}
						}

						break;

					case ReferenceType.UserDefinedName: {
						var definedNameReference = CreateDefinedNameReference(reference, formula);
						if (definedNameReference != null) {
							definedNameReference.ReferenceIndex = index;
							RegisterDefinedNameReference(formula, definedNameReference);
							if (formulaParts.TryGetValue(referenceNode, out var part)) {
								part.ReferenceIndices.Add(index);
							}
							// Usages are only counted for names defined in this workbook.
							if (definedNameReference.ExternalFile == null) {
								_result.DefinedNames.AddUsage(definedNameReference.Name, definedNameReference.Scope, formula);
							}
						}

						break;
					}

					case ReferenceType.Table: {
						var tableReference = CreateTableReference(reference, formula);
						if (tableReference != null) {
							tableReference.ReferenceIndex = index;
							RegisterTableReference(formula, tableReference);
							if (formulaParts.TryGetValue(referenceNode, out var part)) {
								part.ReferenceIndices.Add(index);
							}
						}

						break;
					}
				}
			}

			// Resolves calls to user-defined functions. It takes the first workbook name that
			// equals the function name (ignoring case) and refers to a LAMBDA. The name must be
			// global (SheetIndex 0) or scoped to the formula's sheet, whose SheetIndex is that
			// sheet's Index + 1: a formula on the sheet with Index 2 matches SheetIndex 3 or 0. A
			// ReferenceIndex of -1 marks a reference that does not come from the parser reference
			// list.
			foreach (ParseTreeNode udFunction in formula.ParsedFormula.AllNodes.Where(node => ExcelFormulaParser.Is(node, "UDFunctionCall"))) {
				var functionName = ExcelFormulaParser.GetFunction(udFunction);
				var udFunctionDefinition = this._workbook.Worksheets.Names
					.FirstOrDefault(x => string.Equals(x.Text, functionName, System.StringComparison.OrdinalIgnoreCase) && ((formula.Worksheet != null && x.SheetIndex == this._workbook.Worksheets[formula.Worksheet].Index + 1) || x.SheetIndex == 0) && x.RefersTo != null && x.RefersTo.StartsWith("=LAMBDA("));
				if (udFunctionDefinition != null) {
					var definedNameText = udFunctionDefinition.Text;
					var worksheet = udFunctionDefinition.SheetIndex == 0 ? null : formula.Worksheet;
					var reference = new DefinedNameReference(definedNameText, worksheet) { ReferenceIndex = -1 };
					RegisterDefinedNameReference(formula, reference);
					if (reference.ExternalFile == null) {
						_result.DefinedNames.AddUsage(reference.Name, reference.Scope, formula);
					}
				}
			}
		}

		/// <summary>
		/// A local 3D reference expands to every sheet by position: Worksheet at index 1 and
		/// LastWorksheet at index 3 give three names. An external 3D reference only records its two
		/// sheet names and returns an empty list, so it creates no cell reference. A single sheet
		/// gives that name. No sheet gives the formula's own sheet.
		/// </summary>
		private List<string> DetermineWorksheet(ParserReference reference, Formula formula) {
			var worksheets = new List<string>();
			if (reference.Worksheet != null && reference.LastWorksheet != null) {
				if (reference.FileName != null) {
					this._worksheets.Add(reference.Worksheet);
					this._worksheets.Add(reference.LastWorksheet);
				} else {
					var firstIndex = this._workbook.Worksheets[reference.Worksheet].Index;
					var lastIndex = this._workbook.Worksheets[reference.LastWorksheet].Index;
					for (int i = firstIndex; i <= lastIndex; i++) {
						worksheets.Add(this._workbook.Worksheets[i].Name);
					}
				}
			} else if (reference.Worksheet != null) {
				worksheets.Add(reference.Worksheet);
			} else {
				worksheets.Add(formula.Worksheet);
			}

			return worksheets;
		}

		/// <summary>
		/// External references are always built with the external file. Local ones are built only
		/// when the sheet is known; otherwise the result is null.
		/// </summary>
		private CellReference CreateCellReference(ParserReference reference, string? worksheet) {
			var minLocation = reference.MinLocation;
			var maxLocation = reference.MaxLocation;

			if (reference.FileName != null) {
				return new CellReference(reference.GetExternalFile(), worksheet, minLocation, maxLocation);
			} else if (this._worksheets.Contains(worksheet)) {
				return new CellReference(worksheet, minLocation, maxLocation);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Picks the scope of a name. For an external name, the sheet " " means workbook scope.
		/// Inside the workbook, an unqualified name takes the formula's sheet scope if such a name
		/// exists, unless the formula itself belongs to a defined name. A sheet qualifier with no
		/// matching sheet-scoped name falls back to the global name. Example: with Rate defined
		/// globally and on Sheet2, a formula on Sheet2 gets Sheet2's Rate and one on Sheet1 gets
		/// the global one. Null is returned when no scope matches.
		/// </summary>
		private DefinedNameReference? CreateDefinedNameReference(ParserReference reference, Formula formula) {
			var name = reference.Name;
			var referSheet = reference.Worksheet;
			if (reference.FileName != null) {
				referSheet = referSheet == " " ? null : referSheet;
				return new DefinedNameReference(reference.GetExternalFile(), name, referSheet);
			}
			if (referSheet == null && _result.DefinedNames.Contains(name, formula.Worksheet) && formula.LocationType != ExcelObjectType.DefinedName) {
				referSheet = formula.Worksheet;
			}
			if (referSheet != null && !_result.DefinedNames.Contains(name, referSheet) && _result.DefinedNames.Contains(name, null)) {
				referSheet = null;
			}
			if (!_result.DefinedNames.Contains(name, referSheet)) return null;
			return new DefinedNameReference(name, referSheet);
		}

		private TableReference CreateTableReference(ParserReference reference, Formula formula) {
			var name = reference.Name;
			var columns = reference.TableColumns;
			var specifiers = reference.TableSpecifiers;
			if (reference.FileName != null) {
				return new TableReference(reference.GetExternalFile(), name, columns, specifiers, null);
			}

			// Row-relative specifiers such as "@" are resolved against the formula's first cell.
			// Spreadsheet formulas have no cell and pass null.
			CellRange context = formula is WorksheetFormula wsFormula ? wsFormula.Locations.FirstCell : null;
			var target = TableReferenceHelper.TranslateReference(_workbook, name, columns, specifiers, context);
			if (target == null) {
				return null;
			} else {
				return new TableReference(name, columns, specifiers, target);
			}
		}

		/// <summary>
		/// A worksheet formula is written relative to its first cell, so each covered cell gets a
		/// shifted copy. Relative parts move by the cell's offset, while absolute parts, the rows
		/// of whole-column ranges and the columns of whole-row ranges stay fixed. Example: a
		/// formula in B2 referring to A1 gives A4 for cell B5 (row delta 3), while $A$1 stays A1.
		/// </summary>
		private void RegisterCellReference(Formula formula, CellReference cellReference) {
			if (formula is SpreadsheetFormula ssFormula) {
				ssFormula.References.Add(cellReference);
			} else if (formula is WorksheetFormula wsFormula) {
				CellRange firstCell = wsFormula.Locations.FirstCell;
				foreach (CellRange area in wsFormula.Cells) {
					CellReference newCellReference = cellReference.Copy();
					int relRowDelta = area.StartRow - firstCell.StartRow;
					int relColDelta = area.StartColumn - firstCell.StartColumn;
					if (!cellReference.IsAbsoluteStartRow && !cellReference.CellRange.IsColumnReference) newCellReference.CellRange.StartRow += relRowDelta;
					if (!cellReference.IsAbsoluteStartColumn && !cellReference.CellRange.IsRowReference) newCellReference.CellRange.StartColumn += relColDelta;
					if (!cellReference.IsAbsoluteEndRow && !cellReference.CellRange.IsColumnReference) newCellReference.CellRange.EndRow += relRowDelta;
					if (!cellReference.IsAbsoluteEndColumn && !cellReference.CellRange.IsRowReference) newCellReference.CellRange.EndColumn += relColDelta;
					// Expects References to already hold a list for every cell in Cells, because
					// the dictionary indexer throws for a missing key.
					wsFormula.References[area].Add(newCellReference);
				}
			}
		}

		/// <summary>
		/// Names do not depend on position, so the same instance is added unchanged to every cell.
		/// </summary>
		private void RegisterDefinedNameReference(Formula formula, DefinedNameReference? definedNameReference) {
			if (formula is SpreadsheetFormula ssFormula) {
				ssFormula.References.Add(definedNameReference);
			} else if (formula is WorksheetFormula wsFormula) {
				foreach (CellRange area in wsFormula.Cells) {
					wsFormula.References[area].Add(definedNameReference);
				}
			}
		}

		private void RegisterTableReference(Formula formula, TableReference tableReference) {
			if (formula is SpreadsheetFormula ssFormula) {
				ssFormula.References.Add(tableReference);
			} else if (formula is WorksheetFormula wsFormula) {
				foreach (CellRange area in wsFormula.Cells) {
					// A this-row reference gets its own copy per cell, narrowed to that cell's
					// row. Other table references share one instance across all cells.
					if (tableReference.TableSpecifiers.Contains("@") || tableReference.TableSpecifiers.Contains("#This Row")) {
						tableReference = tableReference.Copy();
						tableReference.CellRange.StartRow = area.StartRow;
						tableReference.CellRange.EndRow = area.StartRow;
					}
					wsFormula.References[area].Add(tableReference);
				}
			}
		}

		/// <summary>
		/// Every register method appends to each cell's list in the same order, so the i-th
		/// reference of an area's first cell and of its last cell are the same source reference.
		/// Their bounding box is the whole range the area reads: C1:C10 filled with =A1 gives A1
		/// and A10, so A1:A10. References without a CellRange are skipped.
		/// </summary>
		private void CreateExtendedReferences(WorksheetFormula formula) {
			formula.ExtendedReferences = new List<ExtendedReference>();
			foreach (CellRange area in formula.Locations) {
				CellRange first = area.GetFirstCell();
				CellRange last = area.GetLastCell();
				for (int i = 0; i < formula.References[first].Count; i++) {
					var firstRef = formula.References[first][i];
					var lastRef = formula.References[last][i];
					if (firstRef.CellRange != null) {
						formula.ExtendedReferences.Add(new ExtendedReference {
							Reference = firstRef,
							FormulaRange = area,
							ReferencedRange = firstRef.CellRange.Bounding(lastRef.CellRange)
						});
					}
				}
			}
		}
	}
}
