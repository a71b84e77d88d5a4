/*
 * Turns each Power Query formula in the workbook's data mashup into a model Query with its name,
 * group, linked connection name, kind, cleaned formula text, items and parameter value. A workbook
 * without a data mashup yields an empty list. The first query that fails to convert stops the run,
 * after its name is attached to the exception.
 */
using System;
using Aspose.Cells;
using Aspose.Cells.ExternalConnections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;
using Query = BellaTro.Explore.Model.Objects.Query;
using PowerQueryFormulaParameter = Aspose.Cells.QueryTables.PowerQueryFormulaParameter;

namespace BellaTro.Explore.Engine.Objects;

public class QueryGenerator
{
    private readonly Workbook _workbook;
    
    public QueryGenerator(Workbook i) => _workbook = i;
        
    public List<Query> GetObjects()
    {
        List<Query> objects = new List<Query>();
        if (_workbook.DataMashup != null)
        {
            foreach (Aspose.Cells.QueryTables.PowerQueryFormula query in _workbook.DataMashup.PowerQueryFormulas)
            {
                try
                {
                    objects.Add(GenerateQuery(query));
                }
                catch (Exception e)
                {
                    e.Data["ErrorMessage"] = $"Error at query {query.Name}";
                    throw;
                }
            }
        }

        return objects;
    }

    private Query GenerateQuery(Aspose.Cells.QueryTables.PowerQueryFormula i)
    {
        // Group names get spaces around slashes, so "Sales/Raw" becomes "Sales / Raw". The formula
        // text has its line endings normalized, and then CR and LF are trimmed from both ends.
        // Duplicate item names make ToDictionary throw an ArgumentException. The parameter value
        // is set only for parameter queries and is null for the rest.
        Query query = new Query
               {
                   Name = i.Name, 
                   GroupName = i.GroupName?.Replace("/", " / "), 
                   ConnectionName = GetConnectionName(i),
                   QueryType = GetQueryType(i), 
                   PowerQuery = i.FormulaDefinition?.ReplaceLineEndings().Trim(new[] { '\n', '\r' }), 
                   PowerQueryItems = i.PowerQueryFormulaItems.ToDictionary(x => x.Name, x => x.Value),
                   PowerQueryParameterValue = i is PowerQueryFormulaParameter p ? p.Value : null
               };
        return query;
    }
    
    /// <summary>
    /// Returns the name of the first data connection whose Power Query formula equals this one, or
    /// null when no connection uses it.
    /// </summary>
    private string GetConnectionName(Aspose.Cells.QueryTables.PowerQueryFormula i)
    {
        return _workbook.DataConnections.FirstOrDefault(x => i.Equals(x.PowerQueryFormula))?.Name;
    }

    /// <summary>
    /// Only Formula, Function and Parameter are mapped. Any other type throws, and GetObjects
    /// reports it with the query name.
    /// </summary>
    private QueryType GetQueryType(Aspose.Cells.QueryTables.PowerQueryFormula i)
    {
        return i.Type switch
               {
                   Aspose.Cells.QueryTables.PowerQueryFormulaType.Formula    => QueryType.Formula,
                   Aspose.Cells.QueryTables.PowerQueryFormulaType.Function   => QueryType.Function,
                   Aspose.Cells.QueryTables.PowerQueryFormulaType.Parameter  => QueryType.Parameter,
                   _ => throw new ArgumentOutOfRangeException(nameof(i.Type), i.Type, "Unknown query type")
               };
    }
}
