// Replacement for Aspose.Cells (a commercial library that cannot be had here): the Power Query queries of a workbook.
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells.Drawing;

namespace Aspose.Cells.QueryTables
{
    public enum PowerQueryFormulaType
    {
        /// <summary>A query that yields a value (table, list, ...).</summary>
        Formula,
        /// <summary>A query that is a function.</summary>
        Function,
        /// <summary>A parameter (a value marked with IsParameterQuery=true).</summary>
        Parameter,
    }

    public class PowerQueryFormula
    {
        internal PowerQueryFormula(string name, string definition, PowerQueryFormulaType type, string groupName)
        {
            Name = name;
            FormulaDefinition = definition;
            Type = type;
            GroupName = groupName;
            PowerQueryFormulaItems = new PowerQueryFormulaItemCollection(MSection.LetSteps(definition)
                .Select(step => new PowerQueryFormulaItem(step.Name, step.Value)));
        }

        public string Name { get; set; }

        /// <summary>The M expression of the query (e.g. "let ... in ...").</summary>
        public string FormulaDefinition { get; }

        /// <summary>The folder path of the query ("Folder/Subfolder"), null when it is in no folder.</summary>
        public string GroupName { get; }

        public PowerQueryFormulaType Type { get; }

        /// <summary>The steps of the query's let expression, by name.</summary>
        public PowerQueryFormulaItemCollection PowerQueryFormulaItems { get; }
    }

    public class PowerQueryFormulaParameter : PowerQueryFormula
    {
        internal PowerQueryFormulaParameter(string name, string definition, string groupName, string value)
            : base(name, definition, PowerQueryFormulaType.Parameter, groupName)
        {
            Value = value;
        }

        /// <summary>The parameter's value as written in M (e.g. "\"C:\\Data\"" or "42").</summary>
        public string Value { get; set; }
    }

    public class PowerQueryFormulaItem
    {
        internal PowerQueryFormulaItem(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; set; }
    }

    public class PowerQueryFormulaItemCollection : ObjectCollection<PowerQueryFormulaItem>
    {
        internal PowerQueryFormulaItemCollection(IEnumerable<PowerQueryFormulaItem> items) : base(() => items)
        {
        }
    }

    public class PowerQueryFormulaCollection : ObjectCollection<PowerQueryFormula>
    {
        internal PowerQueryFormulaCollection(IEnumerable<PowerQueryFormula> formulas) : base(() => formulas)
        {
        }

        /// <summary>The query with the name (null when there is none).</summary>
        public PowerQueryFormula this[string name] => Items.FirstOrDefault(f => f.Name == name);
    }
}
