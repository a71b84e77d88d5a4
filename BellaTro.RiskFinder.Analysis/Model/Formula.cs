/*
 * Base class for a formula found in a workbook, whose subclasses report where it sits through
 * GetLocations and GetLocationString. The constructor parses the A1 text once with XLParser. Every
 * metric is derived from that parse tree: functions used, distinct names, length, nesting depth,
 * reference count and signature. The metric steps run in a fixed order because later ones read
 * earlier results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis.Utility;
using XLParser;

namespace BellaTro.RiskFinder.Analysis.Model {
    public abstract class Formula {
        public abstract IEnumerable<(ExcelObjectType ObjectType, string Location)> GetLocations();
        public abstract string GetLocationString();

        public string FormulaA1 { get; }
        public FormulaAnalyzer ParsedFormula { get; }
        public string Worksheet { get; }
        public ExcelObjectType LocationType { get; }

        // Model
        public List<FormulaPart> FormulaParts { get; }
        public HashSet<string> UniqueOperations { get; }
        public int FormulaLength { get; }
        public int NestingLevel { get; }
        public int OperationCount { get; }
        public int ReferenceCount { get; }
        public string Signature { get; }

        // Specific measurements
        public bool HasMultipleSheetReference { get; set; }


        // Constructor

        protected Formula(string formulaA1, string worksheet, ExcelObjectType locationType) {
            FormulaA1 = formulaA1;
            ParsedFormula = new FormulaAnalyzer(formulaA1);
            Worksheet = worksheet;
            LocationType = locationType;

            // Model
            FormulaParts = GetFormulaParts();
            // This must follow FormulaParts, which it reads, and OperationCount in turn reads
            // UniqueOperations.
            UniqueOperations = GetUniqueFunctions();
            FormulaLength = GetFormulaLength();
            NestingLevel = this.GetNestingLevel();
            OperationCount = GetOperationCount();
            ReferenceCount = GetReferenceCount();
            Signature = GetSignature();
        }


        // Model

        private List<FormulaPart> GetFormulaParts() {
            var parts = new List<FormulaPart>();

            var functions = ParsedFormula.AllNodes.Where(node => ExcelFormulaParser.IsFunction(node));
            foreach (var node in functions) {
                // For a call to an external user-defined function, the name sits in the second
                // child node rather than in the node itself.
                string functionName = ExcelFormulaParser.IsExternalUDFunction(node)
                    ? ExcelFormulaParser.GetFunction(node.ChildNodes[1])
                    : ExcelFormulaParser.GetFunction(node);

                // The range operator ':' is not counted as a part.
                if (functionName == ":") continue;

                var part = new FormulaPart(functionName, node);
                parts.Add(part);
            }

            return parts;
        }

        private HashSet<string> GetUniqueFunctions() {
            return FormulaParts.Select(x => x.FunctionName).ToHashSet();
        }

        private int GetFormulaLength() {
            return FormulaA1.Length;
        }

        private int GetNestingLevel() {
            return GetNestingLevel(ParsedFormula.Root);
        }

        private static int GetNestingLevel(ParseTreeNode node) {
            // The depth is that of the deepest child, plus one for each function node that is not
            // an operation, and leaves give 0. For example, SUM(ROUND(A1,0)) gives 1 at ROUND and
            // 2 at SUM.
            var nestingLevel = !node.ChildNodes.Any() ? 0 : node.ChildNodes.Max(GetNestingLevel);
            if (ExcelFormulaParser.IsFunction(node) && !ExcelFormulaParser.IsOperation(node)) {
                nestingLevel++;
            }

            return nestingLevel;
        }

        /// <summary>
        /// Counts distinct names, so two SUM calls add only one.
        /// </summary>
        private int GetOperationCount() {
            return UniqueOperations.Count;
        }

        private int GetReferenceCount() {
            return ParsedFormula.ParserReferences().Count();
        }

        private string GetSignature() {
            var signature = new StringBuilder(FormulaA1);
            var replacements = new Dictionary<string, string> {
                {"Cell", "⌖"},
                {"VRange", "↕\uFE0E"},
                {"HRange", "↔\uFE0E"},
                {"Number", "♯"},
                {"NamedRange", "□"},
                {"SheetNameToken", "◇"},
                {"StructuredReferenceColumn", "⫶"},
            };

            // Each node whose term name is in the table has its text replaced by a symbol.
            // Formulas that differ only in addresses, numbers, names or sheets therefore share a
            // signature: A1+B2 and C3+D4 both give ⌖+⌖. Nodes are visited in reverse so that, when
            // they are listed in text order, a replacement does not shift the positions of nodes
            // still to come.
            foreach (var node in ParsedFormula.AllNodes.Where(x => replacements.ContainsKey(x.Term.Name)).Reverse()) {
                int len = node.Span.Length;
                int pos = node.Span.Location.Position;
                signature.Remove(pos, len);
                signature.Insert(pos, replacements[node.Term.Name]);
            }

            return signature.ToString();
        }
    }
}
