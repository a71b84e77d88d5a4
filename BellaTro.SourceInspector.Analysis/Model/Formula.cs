/*
 * Base for a formula found in a workbook. It parses the A1 text with XLParser once and derives its
 * metrics from the parse tree at construction: the functions used, their distinct names, text
 * length, function nesting depth and reference count. Subclasses supply GetLocationString, and the
 * constructor takes the sheet and LocationType.
 */
using BellaTro.SourceInspector.Analysis.Utility;
using Irony.Parsing;
using XLParser;

namespace BellaTro.SourceInspector.Analysis.Model;

public abstract class Formula
{
    public abstract string GetLocationString();

    public string FormulaA1 { get; }

    public FormulaAnalyzer ParsedFormula { get; }

    public string Worksheet { get; }

    public ExcelObjectType LocationType { get; }

    public List<FormulaPart> FormulaParts { get; }

    public HashSet<string> UniqueOperations { get; }

    public int FormulaLength { get; }

    public int NestingLevel { get; }

    public int OperationCount { get; }

    public int ReferenceCount { get; }

    /// <summary>
    /// Not derived here; it stays false until set from outside.
    /// </summary>
    public bool HasMultipleSheetReference { get; set; }

    protected Formula(
        string formulaA1,
        string worksheet,
        ExcelObjectType locationType)
    {
        FormulaA1 = formulaA1;
        ParsedFormula = new(formulaA1);
        Worksheet = worksheet;
        LocationType = locationType;
        // Order matters: UniqueOperations reads FormulaParts and OperationCount reads
        // UniqueOperations, so each must run after the one it reads.
        FormulaParts = GetFormulaParts();
        UniqueOperations = GetUniqueFunctions();
        FormulaLength = GetFormulaLength();
        NestingLevel = GetNestingLevel();
        OperationCount = GetOperationCount();
        ReferenceCount = GetReferenceCount();
    }

    private List<FormulaPart> GetFormulaParts()
    {
        var formulaParts = new List<FormulaPart>();
        
        var nodes = ParsedFormula.AllNodes.Where(node => ExcelFormulaParser.IsFunction(node));
        foreach (var node in nodes)
        {
            // UDF functions are wrapped in an EXTERNAL_CALL node, the second child being the name of the function.
            var name = ExcelFormulaParser.IsExternalUDFunction(node) ? ExcelFormulaParser.GetFunction(node.ChildNodes[1]) : ExcelFormulaParser.GetFunction(node);
            // Skips the range operator `:` so that A1:B2 does not count as a function.
            if (name != ":")
            {
                formulaParts.Add(new(name, node));
            }
        }

        return formulaParts;
    }
    
    private HashSet<string> GetUniqueFunctions()
    {
        // A name used twice, such as SUM in two places, is kept once.
        return FormulaParts
            .Select(x => x.FunctionName)
            .ToHashSet();
    }

    private int GetFormulaLength()
    {
        return FormulaA1.Length;
    }

    private int GetNestingLevel()
    {
        return GetNestingLevel(ParsedFormula.Root);
    }

    /// <summary>
    /// Gives the largest count of function nodes, other than operations, on any path from this node
    /// down; a leaf gives 0. Example: if the tree has a SUM node above an ABS node, SUM(ABS(A1))
    /// gives 2.
    /// </summary>
    private static int GetNestingLevel(ParseTreeNode node)
    {
        // Get child nodes
        int childDepth = node.ChildNodes.Count == 0
            ? 0
            : node.ChildNodes.Max(child => GetNestingLevel(child));

        // Add one if node is function, excluding operations
        if (ExcelFormulaParser.IsFunction(node) && !ExcelFormulaParser.IsOperation(node))
        {
            childDepth++;
        }

        return childDepth;
    }

    private int GetOperationCount()
    {
        return UniqueOperations.Count;
    }

    private int GetReferenceCount()
    {
        // Counts the references XLParser extracts from the parsed formula.
        return ParsedFormula.ParserReferences().Count();
    }
}
