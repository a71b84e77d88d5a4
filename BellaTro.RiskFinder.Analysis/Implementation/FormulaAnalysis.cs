/*
 * Resolves every reference in a set of parsed formulas into typed references (external, cell,
 * defined name, table) and records which cells each formula reads. For each formula in turn, Run
 * calls ProcessFormula to resolve and register references, CreateExtendedReferences to widen the
 * per-cell references of worksheet formulas to area-wide ranges, and UpdateReferenceCollection to
 * add sources and destinations to the result. The last step reads the second step's output, so
 * their order matters. Defined-name resolution queries the result's DefinedNames, so the result
 * must exist before any formula is processed. Failures are rethrown with the formula's location
 * attached.
 */
using Aspose.Cells;
using Irony.Parsing;
using XLParser;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using ASName = Aspose.Cells.Name;

namespace BellaTro.RiskFinder.Analysis.Implementation;

public class FormulaAnalysis
{
    private readonly Workbook _workbook;
    private readonly FormulaCollection _formulas;
    /// <summary>
    /// Table display names and worksheet names, gathered once. Both sets use the default
    /// case-sensitive string comparison, so lookups must match case exactly.
    /// </summary>
    private readonly HashSet<string> _tables;
    private readonly HashSet<string> _worksheets;

    /// <summary>
    /// Replaced on every Run call and read by the resolution helpers, which are meaningful only
    /// during a run.
    /// </summary>
    private FormulaAnalysisResult _result;

    public FormulaAnalysis(Workbook workbook, FormulaCollection formulas)
    {
        _workbook = workbook;
        _formulas = formulas;

        _tables = workbook.Worksheets
            .SelectMany(x => x.ListObjects)
            .Select(x => x.DisplayName)
            .ToHashSet();

        _worksheets = workbook.Worksheets
            .Select(x => x.Name)
            .ToHashSet();
    }

    public FormulaAnalysisResult Run(CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        
        // DefinedNames and References are built from the workbook's worksheets.
        // CreateDefinedNameReference looks names up in this collection, which is why it is created
        // before the loop.
        _result = new ()
        {
            DefinedNames = new (_workbook.Worksheets),
            ExternalLinks = new (),
            References = new (_workbook.Worksheets),
        };
        foreach (Model.Formula formula in _formulas)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                ProcessFormula(formula);

                if (formula is WorksheetFormula wsFormula)
                {
                    CreateExtendedReferences(wsFormula);
                }

                UpdateReferenceCollection(formula);
            }
            catch (Exception ex)
            {
                // throw; keeps the stack trace intact. Only this Data entry is added, so callers
                // can report which formula failed along with its A1 text.
                ex.Data["ErrorMessage"] = $"Error at formula in {formula.GetLocationString()}: {formula.FormulaA1}";
                throw;
            }
        }
        
        cancellationToken.ThrowIfCancellationRequested();
        // Runs once after all formulas have been added, so References is complete only when Run
        // returns.
        _result.References.Finish();
        return _result;
    }

    private void ProcessFormula(Model.Formula formula)
    {
        // Not a formula
        if (formula.ParsedFormula == null)
        {
            // Formulas without a parse tree contribute no references here, but Run still calls
            // CreateExtendedReferences and UpdateReferenceCollection for them.
            return;
        }

        // Map for reference to argument
        Dictionary<ParseTreeNode, FormulaPart> referenceMap = new ();
        // Keys are argument nodes after SkipToRelevant. A reference is linked to a FormulaPart
        // only when its own node is one of these keys, that is, when it forms a whole argument.
        foreach (FormulaPart part in formula.FormulaParts) {
            foreach (ParseTreeNode node in part.FunctionArguments.Select(x => ExcelFormulaParser.SkipToRelevant(x))) {
                referenceMap[node] = part;
            }
        }

        // ParserReferences and References are zipped by position. The index is the reference's
        // position in the formula; it is stored on whatever typed reference results and added to
        // FormulaPart.ReferenceIndices.
        foreach (((ParserReference reference, ParseTreeNode referenceNode), int index) in formula.ParsedFormula.ParserReferences().Zip(formula.ParsedFormula.References()).WithIndex())
        {
            // Handle external links
            if (reference.FileName != null)
            {
                // External references bypass sheet resolution and the type switch; the continue
                // below keeps them out of both.
                var externalReference = CreateExternalReference(reference);
                externalReference.ReferenceIndex = index;
                RegisterExternalReference(formula, externalReference);

                _result.ExternalLinks.AddUsages(externalReference.ExternalLink, formula.GetLocations());
                continue;
            }

            // Handle work sheets
            List<string> worksheets = DetermineWorksheet(reference, formula);
            // A sheet-range prefix such as Sheet1:Sheet3 sets both Worksheet and LastWorksheet.
            if (reference.Worksheet != null && reference.LastWorksheet != null) {
                formula.HasMultipleSheetReference = true;
            }

            // Fix references to Table1[area1], which the parser parses as defined names instead of tables
            if (reference.ReferenceType == ReferenceType.UserDefinedName && _tables.Contains(reference.Name))
            {
                // Convert defined name to table
                reference.ReferenceType = ReferenceType.Table;
                reference.TableColumns = Array.Empty<string>();
                reference.TableSpecifiers = Array.Empty<string>();
            }

            switch (reference.ReferenceType)
            {
                // Find cell reference
                case ReferenceType.CellRange:
                case ReferenceType.Cell:
                case ReferenceType.HorizontalRange:
                case ReferenceType.VerticalRange:

                    // We can have multiple possible worksheets if a reference is to a worksheet range i.e. Sheet1:Sheet3!A1
                    foreach (string worksheet in worksheets)
                    {
                        // One reference is made per sheet in the range. A sheet name not in the
                        // workbook yields null and is skipped. An unprefixed reference from a
                        // formula with no worksheet is dropped the same way.
                        var cellReference = CreateCellReference(reference, worksheet);
                        if (cellReference != null)
                        {
                            cellReference.ReferenceIndex = index;
                            RegisterCellReference(formula, cellReference);

                            // Set relation to function argument
                            if (referenceMap.TryGetValue(referenceNode, out var part))
                            {
                                part.ReferenceIndices.Add(index);
                            }
                        }
                    }
                    break;
                
                // Find defined name
                case ReferenceType.UserDefinedName:
                    // Null when the name cannot be found in any scope; no usage is recorded then.
                    var definedNameReference = CreateDefinedNameReference(reference, formula);
                    if (definedNameReference == null)
                    {
                        break;
                    }

                    definedNameReference.ReferenceIndex = index;
                    RegisterDefinedNameReference(formula, definedNameReference);

                    // Set relation to function argument
                    if (referenceMap.TryGetValue(referenceNode, out var part1))
                    {
                        part1.ReferenceIndices.Add(index);
                    }
                    
                    // The usage is recorded under the resolved scope, where null means
                    // workbook-wide.
                    _result.DefinedNames.AddUsage(definedNameReference.Name, definedNameReference.Scope, formula);
                    break;
                
                // Find table reference
                case ReferenceType.Table:
                    // Null when TableReferenceHelper cannot translate the name into a cell range;
                    // the reference is then dropped.
                    var tableReference = CreateTableReference(reference, formula);
                    if (tableReference != null)
                    {
                        tableReference.ReferenceIndex = index;
                        RegisterTableReference(formula, tableReference);
                        
                        // Set relation to function argument
                        if (referenceMap.TryGetValue(referenceNode, out var part2))
                        {
                            part2.ReferenceIndices.Add(index);
                        }
                    }
                    break;
            }
        }

        // Check for UDF usage
        foreach (ParseTreeNode node in formula.ParsedFormula.AllNodes.Where(node => node.Is("UDFunctionCall")))
        {
            // A user-defined function call counts as a defined-name usage only if a name with this
            // text (case-insensitive) refers to a LAMBDA and is either local to the formula's
            // sheet or global. && binds tighter than ||, so global names (SheetIndex 0) match even
            // when the formula has no worksheet. Local names store the sheet index plus one, e.g.
            // a formula on the sheet at index 2 matches SheetIndex 3 or 0.
            string functionName = node.GetFunction();
            ASName definedName = _workbook.Worksheets.Names.FirstOrDefault(x => string.Equals(x.Text, functionName, StringComparison.OrdinalIgnoreCase) 
                                                                      && (formula.Worksheet != null && x.SheetIndex == (_workbook.Worksheets[formula.Worksheet].Index + 1) || x.SheetIndex == 0) 
                                                                      && x.RefersTo?.StartsWith("=LAMBDA(") == true);

            if (definedName != null)
            {
                // Global names are recorded with a null scope and local ones under the formula's
                // own sheet.
                string worksheet = definedName.SheetIndex == 0 ? null : formula.Worksheet;
                _result.DefinedNames.AddUsage(definedName.Text, worksheet, formula);
            }
        }
    }

    /// <summary>
    /// Returns every sheet a reference may point to. A sheet range gives each sheet from its first
    /// to its last index inclusive; a prefix gives that single sheet; otherwise the formula's own
    /// sheet is used, which may be null.
    /// </summary>
    private List<string> DetermineWorksheet(ParserReference reference, Model.Formula formula)
    {
        List<string> worksheets = new ();
        if (reference.Worksheet != null && reference.LastWorksheet != null)
        {
            // Worksheet range
            int indexA = _workbook.Worksheets[reference.Worksheet].Index;
            int indexB = _workbook.Worksheets[reference.LastWorksheet].Index;
            for (int i = indexA; i <= indexB; i++)
            {
                worksheets.Add(_workbook.Worksheets[i].Name);
            }
        }
        else if (reference.Worksheet != null)
        {
            // Worksheet single
            worksheets.Add(reference.Worksheet);
        }
        else
        {
            // Current sheet
            worksheets.Add(formula.Worksheet);
        }

        return worksheets;
    }

    /// <summary>
    /// Builds the link key from FilePath joined to FileName via Path.Combine when a path is
    /// present, or from FileName alone otherwise. It is paired with the parser's location string as
    /// the address.
    /// </summary>
    private ExternalReference CreateExternalReference(ParserReference reference)
    {
        // External reference
        string fileName = reference.FilePath != null ? Path.Combine(reference.FilePath, reference.FileName) : reference.FileName;
        string address = reference.LocationString;
        return new ExternalReference(fileName, address);
    }

    private CellReference CreateCellReference(ParserReference reference, string worksheet)
    {
        // Start and end come straight from the parser. The sheet check uses the exact,
        // case-sensitive names in _worksheets.
        string start = reference.MinLocation;
        string end = reference.MaxLocation;

        // Possible alias for an undefined defined names
        if (!_worksheets.Contains(worksheet))
        {
            return null;
        }

        return new CellReference(worksheet, start, end);
    }

    /// <summary>
    /// Resolves the scope in this order. An explicit sheet prefix is kept. An unprefixed name takes
    /// the formula's sheet when a local name exists there, unless the formula itself belongs to a
    /// defined name. A local scope lacking the name falls back to global when a global one exists.
    /// Example: on Sheet2, "Rate" with only a global Rate stays null-scoped, and Sheet1!Rate with
    /// only a global Rate is moved to null.
    /// </summary>
    private DefinedNameReference CreateDefinedNameReference(ParserReference reference, Model.Formula formula)
    {
        // Check if defined name exists globally or locally in the worksheet
        string name = reference.Name;
        string scope = reference.Worksheet;
        if (scope == null && _result.DefinedNames.Contains(name, formula.Worksheet) && formula.LocationType != ExcelObjectType.DefinedName)
        {
            scope = formula.Worksheet;
        }
        if (scope != null && !_result.DefinedNames.Contains(name, scope) && _result.DefinedNames.Contains(name, null)) {
            scope = null;
        }

        // Possible alias for an undefined defined names
        if (!_result.DefinedNames.Contains(name, scope))
        {
            return null;
        }

        return new DefinedNameReference(name, scope);
    }

    private TableReference CreateTableReference(ParserReference reference, Model.Formula formula)
    {
        string name = reference.Name;
        string[] columnNames = reference.TableColumns;
        string[] specifiers = reference.TableSpecifiers;
        
        // Translate table reference into cell range
        CellRange startCell = formula is WorksheetFormula wsFormula ? wsFormula.Locations.FirstCell : null;
        // Worksheet formulas pass their first cell to the translation; other formulas pass null.
        CellRange range = TableReferenceHelper.TranslateReference(_workbook, name, columnNames, specifiers, startCell);

        // Possible alias for an undefined defined name
        if (range == null)
        {
            return null;
        }
        
        return new TableReference(name, columnNames, specifiers, range);
    }

    /// <summary>
    /// External, defined-name and table references are added to every cell of a worksheet formula
    /// without being moved. Only cell references are shifted per cell.
    /// </summary>
    private void RegisterExternalReference(Model.Formula formula, ExternalReference externalReference)
    {
        if (formula is SpreadsheetFormula spreadsheetFormula) {
            spreadsheetFormula.References.Add(externalReference);
        }

        if (formula is WorksheetFormula worksheetFormula) {
            foreach (CellRange cellsCell in worksheetFormula.Cells) {
                worksheetFormula.References[cellsCell].Add(externalReference);
            }
        }
    }

    /// <summary>
    /// A worksheet formula's parsed reference is relative to its first cell, so each cell gets a
    /// copy moved by that cell's row and column offset. Absolute parts stay fixed, whole-column
    /// references keep their rows and whole-row references keep their columns. Example: =A1 at C1
    /// spread over C1:C3 gives C3 the reference A3, while $A$1 stays A1.
    /// </summary>
    private void RegisterCellReference(Model.Formula formula, CellReference cellReference)
    {
        if (formula is SpreadsheetFormula spreadsheetFormula) {
            spreadsheetFormula.References.Add(cellReference);
        }

        if (formula is WorksheetFormula worksheetFormula) {
            CellRange firstCell = worksheetFormula.Locations.FirstCell;
            foreach (CellRange formulaCell in worksheetFormula.Locations) {
                foreach (CellRange cellsCell in formulaCell.GetAllCells()) {
                    // clone
                    var clone = cellReference.Copy();

                    // move
                    int deltaY = formulaCell.StartRow - firstCell.StartRow;
                    int deltaX = formulaCell.StartColumn - firstCell.StartColumn;
                    // In a multi-cell array formula every cell of an area gets the area's top-left
                    // offset, since the area holds one formula. Otherwise each cell also adds its
                    // own offset within the area.
                    if (!worksheetFormula.IsMultiCellArrayFormula) {
                        deltaY += cellsCell.StartRow - formulaCell.StartRow;
                        deltaX += cellsCell.StartColumn - formulaCell.StartColumn;
                    }

                    if (!cellReference.IsAbsoluteStartRow && !cellReference.CellRange.IsColumnReference) {
                        clone.CellRange.StartRow += deltaY;
                    }
                    if (!cellReference.IsAbsoluteEndRow && !cellReference.CellRange.IsColumnReference) {
                        clone.CellRange.EndRow += deltaY;
                    }
                    if (!cellReference.IsAbsoluteStartColumn && !cellReference.CellRange.IsRowReference) {
                        clone.CellRange.StartColumn += deltaX;
                    }
                    if (!cellReference.IsAbsoluteEndColumn && !cellReference.CellRange.IsRowReference) {
                        clone.CellRange.EndColumn += deltaX;
                    }

                    // add
                    worksheetFormula.References[cellsCell].Add(clone);
                }
            }
        }
    }

    private void RegisterDefinedNameReference(Model.Formula formula, DefinedNameReference definedNameReference)
    {
        if (formula is SpreadsheetFormula spreadsheetFormula) {
            spreadsheetFormula.References.Add(definedNameReference);
        }

        if (formula is WorksheetFormula worksheetFormula) {
            foreach (CellRange cellsCell in worksheetFormula.Cells) {
                worksheetFormula.References[cellsCell].Add(definedNameReference);
            }
        }
    }

    private void RegisterTableReference(Model.Formula formula, TableReference tableReference)
    {
        if (formula is SpreadsheetFormula spreadsheetFormula) {
            spreadsheetFormula.References.Add(tableReference);
        }

        if (formula is WorksheetFormula worksheetFormula) {
            foreach (CellRange cellsCell in worksheetFormula.Cells) {
                // This-row reference only referes to the current row
                if (tableReference.TableSpecifiers.Contains("@") || tableReference.TableSpecifiers.Contains("#This Row")) {
                    // The copy is narrowed to the current cell's row, e.g. a cell in row 7 gets
                    // StartRow and EndRow 7. Other specifiers share one instance across all cells.
                    tableReference = tableReference.Copy();
                    tableReference.CellRange.StartRow = cellsCell.StartRow;
                    tableReference.CellRange.EndRow = cellsCell.StartRow;
                }

                worksheetFormula.References[cellsCell].Add(tableReference);
            }
        }
    }

    private void CreateExtendedReferences(WorksheetFormula formula)
    {
        // Rebuilt from scratch on each call. It pairs the i-th reference of an area's first and
        // last cell, so it relies on both lists lining up position by position, as the Register
        // methods build them.
        formula.ExtendedReferences = new List<ExtendedReference> { };

        foreach (CellRange range in formula.Locations)
        {
            CellRange cell1 = range.GetFirstCell();
            CellRange cell2 = range.GetLastCell();
            // Example: =A1 filled over C1:C3 holds A1 at C1 and A3 at C3, so the referenced range
            // becomes their bounding A1:A3. Entries whose first-cell reference has no cell range
            // are skipped.
            for (int i = 0; i < formula.References[cell1].Count; i++)
            {
                IReference ref1 = formula.References[cell1][i];
                IReference ref2 = formula.References[cell2][i];
                if (ref1.CellRange != null) {
                    formula.ExtendedReferences.Add(new ExtendedReference
                    {
                        Reference = ref1,
                        FormulaRange = range,
                        ReferencedRange = ref1.CellRange.Bounding(ref2.CellRange),
                    });
                }
            }
        }
    }

    /// <summary>
    /// Adds the formula's cell ranges as sources, together with destinations, to the result, but
    /// only when it has at least one cell range. A spreadsheet formula uses one list for both. A
    /// worksheet formula takes every per-cell range as sources and its extended referenced ranges
    /// as destinations, so CreateExtendedReferences must run first.
    /// </summary>
    private void UpdateReferenceCollection(Model.Formula formula)
    {
        if (formula is SpreadsheetFormula spreadsheetFormula) {
            List<CellRange> cellRanges = spreadsheetFormula.References.GetCellRanges().ToList();
            var destinations = cellRanges;
            if (cellRanges.Any()) {
                _result.References.Add(cellRanges, destinations);
            }
        }

        else if (formula is WorksheetFormula worksheetFormula) {
            List<CellRange> cellRanges = worksheetFormula.References.Values.SelectMany(x => x.GetCellRanges()).ToList();
            List<CellRange> destinations = worksheetFormula.ExtendedReferences.Select(x => x.ReferencedRange).ToList();
            if (cellRanges.Any()) {
                _result.References.Add(cellRanges, destinations);
            }
        }
    }
}
