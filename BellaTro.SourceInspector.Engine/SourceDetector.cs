/*
 * Traces where the values in a worksheet range come from, walking backwards through formulas,
 * defined names, pivot tables, external connections and Power Query queries until it reaches
 * constants, plain data or external sources. Run resets the shared collections and starts the
 * recursion from one range; the DetectSources overloads expand each kind of object, and the
 * AnalyzeReference overloads turn a reference into the object it points to, recursing into it
 * before returning it. The Create methods keep one instance per distinct object, with an Id equal
 * to its insertion position. GenerateResult then reads these collections into the result.
 */
using Aspose.Cells;
using Aspose.Cells.ExternalConnections;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using BellaTro.SourceInspector.Analysis;
using BellaTro.SourceInspector.Analysis.Model;
using BellaTro.SourceInspector.Analysis.Utility;
using BellaTro.SourceInspector.Engine.Helpers;
using BellaTro.SourceInspector.Model.Objects;
using PowerQueryFormula = Aspose.Cells.QueryTables.PowerQueryFormula;
using SpreadsheetCellRange = BellaTro.SourceInspector.Model.Objects.CellRange;
using Workbook = Aspose.Cells.Workbook;

namespace BellaTro.SourceInspector.Engine;

/// <summary>
/// Builds a dependency graph. Edges run from a source to the object that uses it, and endpoints are
/// the leaves where tracing stops.
/// </summary>
public class SourceDetector
{
    private readonly Workbook _workbook;
    private readonly ExcelAnalysis _analysis;
    /// <summary>
    /// Every node of the graph. Each Id is the count at insertion, so it also serves as the node's
    /// position.
    /// </summary>
    private HashSet<IExcelObject> _objects;
    /// <summary>
    /// Leaves of the graph: constants, undetermined ranges, external items and queries without
    /// references.
    /// </summary>
    private HashSet<IExcelObject> _endpoints;
    /// <summary>
    /// Objects whose expansion has started; adding first means cycles and shared sources are
    /// expanded only once.
    /// </summary>
    private HashSet<IExcelObject> _visited;
    /// <summary>
    /// Edges store the Ids of both ends, so both objects must be registered in _objects before an
    /// edge is added.
    /// </summary>
    private HashSet<Edge> _edges;
    /// <summary>
    /// Keyed by path. The inspected file comes first and gets workbook id 0.
    /// </summary>
    private Dictionary<string, Model.Objects.Workbook> _workbooks;
    private Model.Objects.Workbook _currentWorkbook;
    /// <summary>
    /// Objects currently being expanded. The top is the parent of whatever is expanded next, and
    /// AnalyzeReference uses the cell ranges on it to cut off self-overlapping references.
    /// </summary>
    private Stack<IExcelObject> _currentPath;
    private readonly ILogger _logger;

    public SourceDetector(Workbook workbook, ExcelAnalysis analysis, ILogger? logger)
    {
        _workbook = workbook;
        _analysis = analysis;
        _logger = logger ?? NullLogger.Instance;
    }

    /// <summary>
    /// Throws ArgumentException for an unknown sheet before any state is touched.
    /// </summary>
    public SourceDetectionResult Run(string worksheet, string address)
    {
        CheckWorksheet(worksheet);

        // All state is rebuilt on each call, so one instance can run several searches one after
        // another without mixing their graphs.
        _objects = [];
        _endpoints = [];
        _visited = [];
        _edges = [];
        _workbooks = [];

        // The inspected workbook is not added to _objects, so its Id is set to -1 rather than a
        // node position.
        _currentWorkbook = CreateWorkbook(_workbook.FileName);
        _currentWorkbook.Id = -1;
        _currentWorkbook.IsAnalyzed = true;
        _currentPath = new Stack<IExcelObject>();

        var cellRange = CreateCellRange(_currentWorkbook.WorkbookId, new RiskFinder.Analysis.CellRange(worksheet, address));
        DetectSources(cellRange);

        return GenerateResult();
    }

    private void CheckWorksheet(string name)
    {
        if (_workbook.Worksheets[name] is null)
            throw new ArgumentException($"Invalid worksheet '{name}'.");
    }

    /// <summary>
    /// Expands a range by splitting it into parts covered by formulas, pivot tables and external
    /// data, and links each part to its sources. Whatever is left over is treated as an endpoint.
    /// </summary>
    private void DetectSources(CellRange range)
    {
        if (AlreadyVisited(range))
            return;

        // The stack is empty only on the first call from Run, and then sourceNode is null and the
        // range itself acts as parent.
        _currentPath.TryPeek(out var sourceNode); // Store the parent node

        var restRange = new CellRangeCollection { range }; // The searched range for which we have not found sources yet.

        if (_analysis.HasCellsWith(CellClassification.Formula, range))
        {
            foreach (var formulaGroup in _analysis.Worksheets[range.Worksheet].Formulas.GetGrouping(range))
            {
                var formula = formulaGroup.Key;

                // Each formula group can cover scattered cells. The group is split into
                // non-overlapping rectangles, and each rectangle becomes its own node.
                foreach (var formulaRange in CellRangeHelper.GetNonOverlappingRanges(formulaGroup).Select(groupRange => CreateCellRange(_currentWorkbook.WorkbookId, groupRange)))
                {
                    restRange.Remove(formulaRange);

                    // A sub-range links to the object that asked for this range. If the formula
                    // covers the whole range, no self-link is made.
                    if (!formulaRange.Equals(range))
                        AddEdge(formulaRange, sourceNode ?? range);

                    _currentPath.Push(formulaRange);

                    // A formula containing literal constants is itself a source, so it is recorded
                    // as an endpoint while its references are still followed.
                    if (formula.ParsedFormula.Constants().Any())
                        AddEndpoint(formulaRange);

                    foreach (var reference in formula.References[formulaRange.GetFirstCell()].Distinct())
                    {
                        // References are read at the rectangle's first cell. The matching extended
                        // reference is then transformed to the rectangle, so the referenced range
                        // covers what the whole rectangle uses rather than what one cell uses.
                        var referencedRange = formula.ExtendedReferences.FirstOrDefault(exReference => exReference.ReferenceIndex == reference.ReferenceIndex && exReference.FormulaRange.Overlaps(formulaRange) && exReference.ReferencedRange.Worksheet == reference.CellRange.Worksheet)?.Transform(formulaRange).ReferencedRange;
                        var highlights = FormulaHighlighter.GetReferenceHighlights(formula.GetLocationFormula(formulaRange, _workbook).formula, reference.ReferenceIndex); // We know it's not a name

                        // AnalyzeReference is an iterator, so each child is expanded during this
                        // loop, while formulaRange is still on the path.
                        foreach (var child in AnalyzeReference(reference, referencedRange))
                        {
                            AddEdge(child, formulaRange, highlights);
                        }
                    }

                    _currentPath.Pop();
                }
            }
        }

        if (_analysis.HasCellsWith(CellClassification.PivotTable, range))
        {
            foreach (var (name, pivotRange) in _workbook.GetPivotTables(range))
            {
                // The whole pivot range is removed from the rest, but only its intersection with
                // the searched range becomes the visible node. The pivot table node then feeds
                // that visible node.
                restRange.Remove(pivotRange);

                var pivotRangeEdge = CreateCellRange(_currentWorkbook.WorkbookId, pivotRange.Intersect(range));
                AddEdge(pivotRangeEdge, range); // The visible part of the pivot table ('full' pivot table is added like a normal abort

                var pivot = CreatePivotTable(_currentWorkbook.WorkbookId, name, pivotRange);
                DetectSources(pivot);
                AddEdge(pivot, pivotRangeEdge);
            }
        }

        if (_analysis.HasCellsWith(CellClassification.ExternalData, range))
        {
            foreach (var (connection, connectionRange) in _analysis.ExternalConnections.GetByRange(range))
            {
                // Ranges that are also pivot tables were already handled by the pivot branch
                // above.
                if (_analysis.HasCellsWith(CellClassification.PivotTable, connectionRange)) // Then we also found the source in the pivot table
                    continue;

                restRange.Remove(connectionRange);

                var connectionRangeEdge = CreateCellRange(_currentWorkbook.WorkbookId, connectionRange.Intersect(range));
                AddEdge(connectionRangeEdge, range);

                var connectionObject = AnalyzeReference(_workbook.DataConnections[connection], connectionRange);
                AddEdge(connectionObject, connectionRangeEdge);
            }
        }

        // If more than one piece is left, or the range is a whole row or column, the range is not
        // split; the entire range becomes an endpoint. For example, searching A1:A10 with formulas
        // only in A4:A5 leaves A1:A3 and A6:A10, so A1:A10 itself is the endpoint.
        if (restRange.Count > 1 || range.IsRowReference || range.IsColumnReference)
        {
            AddEndpoint(CreateCellRange(_currentWorkbook.WorkbookId, range));
        }
        else if (restRange.Count == 1)
        {
            // Exactly one piece is left: for example A4:A10 when formulas cover only A1:A3. That
            // piece is linked to the parent and becomes an endpoint.
            var unknownRange = CreateCellRange(_currentWorkbook.WorkbookId, restRange[0]);

            if (!unknownRange.Equals(range)) // Edge case where the pivot table range was the complete searched range (range intersected the pivot table underlying range).
                AddEdge(unknownRange, sourceNode ?? range);

            AddEndpoint(unknownRange);
        }
    }

    /// <summary>
    /// Expands a defined name using its formula. Literal constants make it an endpoint, and every
    /// reference becomes a child.
    /// </summary>
    private void DetectSources(DefinedName name)
    {
        if (AlreadyVisited(name))
            return;

        _currentPath.Push(name);

        var formula = _analysis.Formulas.GetObjectFormula(ExcelObjectType.DefinedName, name.DisplayName);

        if (formula.ParsedFormula.Constants().Any())
            AddEndpoint(name);

        foreach (var reference in formula.References)
        {
            var highlights = FormulaHighlighter.GetReferenceHighlights(formula.ParsedFormula, reference.ReferenceIndex);

            foreach (var child in AnalyzeReference(reference, reference.CellRange))
            {
                AddEdge(child, name, highlights);
            }
        }

        _currentPath.Pop();
    }

    /// <summary>
    /// A pivot table gets its source from an external connection if one is bound to it, and
    /// otherwise from its source formula. DataSource records the text that the highlights point
    /// into.
    /// </summary>
    private void DetectSources(PivotTable pivot)
    {
        if (AlreadyVisited(pivot))
            return;

        _currentPath.Push(pivot);

        // Connections are looked up by a "Sheet!PivotName" location key.
        var connection = _analysis.ExternalConnections.GetByLocation((ExcelObjectType.PivotTable, $"{pivot.Worksheet}!{pivot.Name}")).FirstOrDefault();

        if (connection is not null)
        {
            pivot.DataSource = connection;
            var connectionObject = AnalyzeReference(_workbook.DataConnections[connection], new RiskFinder.Analysis.CellRange(pivot.Worksheet, pivot.Address));
            // The highlight is a start/end pair covering the whole connection name, [0, length).
            AddEdge(connectionObject, pivot, [0, pivot.DataSource.Length]);
        }

        var pivotFormula = _analysis.Formulas.GetObjectFormula(ExcelObjectType.PivotTable, pivot.Name, pivot.Worksheet);

        if (pivotFormula is not null && connection is null)
        {
            pivot.DataSource = pivotFormula.FormulaA1.TrimStart('=');

            foreach (var reference in pivotFormula.References)
            {
                var highlights = FormulaHighlighter.GetReferenceHighlights(pivotFormula.ParsedFormula, reference.ReferenceIndex);

                foreach (var child in AnalyzeReference(reference, reference.CellRange))
                {
                    AddEdge(child, pivot, highlights);
                }
            }
        }

        _currentPath.Pop();
    }

    /// <summary>
    /// Expands a workbook connection. An external source found by ConnectionGenerator becomes a
    /// deduplicated endpoint, and any formula attached to the connection is followed like a cell
    /// formula.
    /// </summary>
    private void DetectSources(Connection excelConnection)
    {
        if (AlreadyVisited(excelConnection))
            return;

        _currentPath.Push(excelConnection);

        IExcelObject? source = new ConnectionGenerator(_workbook).GetExternalSource(excelConnection);

        if (source is not null)
        {
            source = CreateExternalSource(source);
            var highlights = ConnectionGenerator.GetHighlights(excelConnection, source);
            AddEdge(source, excelConnection, highlights);
            AddEndpoint(source);
        }

        var formula = _analysis.Formulas.GetObjectFormula(ExcelObjectType.ExternalConnection, excelConnection.ConnectionName);

        if (formula is not null)
        {
            foreach (var reference in formula.References)
            {
                var highlights = FormulaHighlighter.GetReferenceHighlights(formula.ParsedFormula, reference.ReferenceIndex);

                foreach (var child in AnalyzeReference(reference, reference.CellRange))
                {
                    AddEdge(child, excelConnection, highlights);
                }
            }
        }

        _currentPath.Pop();
    }

    /// <summary>
    /// Expands a Power Query query through the references found by QueryGenerator. A query without
    /// references is an endpoint.
    /// </summary>
    private void DetectSources(Query excelQuery)
    {
        if (AlreadyVisited(excelQuery))
            return;

        _currentPath.Push(excelQuery);

        var references = new QueryGenerator(_workbook, _logger).GetReferences(excelQuery);

        if (references.Any())
        {
            foreach (var reference in references)
            {
                var child = AnalyzeReference(reference);

                // References that resolve to nothing are skipped. Adding one to the stop index
                // makes the end exclusive, matching the [start, end) pairs used elsewhere.
                if (child is not null)
                    AddEdge(child, excelQuery, [reference.Context.Start.StartIndex, reference.Context.Stop.StopIndex + 1]);
            }
        }
        else
        {
            AddEndpoint(excelQuery);
        }

        _currentPath.Pop();
    }

    /// <summary>
    /// Resolves a formula reference to graph objects, expanding the ones that belong to the
    /// inspected workbook. Objects in external workbooks, whether names or ranges, are only
    /// recorded as endpoints, because they are not opened.
    /// </summary>
    private IEnumerable<IExcelObject> AnalyzeReference(IReference reference, RiskFinder.Analysis.CellRange referencedRange)
    {
        Model.Objects.Workbook workbook;

        if (reference.IsExternal)
        {
            workbook = CreateWorkbook(reference.ExternalFile);
        }
        else
        {
            workbook = _currentWorkbook;
        }

        if (reference is DefinedNameReference name)
        {
            var definedName = CreateDefinedName(workbook.WorkbookId, name.Name, name.Scope);

            if (reference.IsExternal)
                AddEndpoint(definedName);
            else
                DetectSources(definedName);

            yield return definedName;
            yield break;
        }

        var cellRange = CreateCellRange(workbook.WorkbookId, referencedRange);

        if (reference.IsExternal)
        {
            AddEndpoint(cellRange);

            yield return cellRange;

            yield break;
        }

        // This query is deferred and is evaluated by Remove below. It takes the ranges currently
        // being expanded that overlap the target. For example, if A5 is on the path and references
        // A1:A10, only A1:A4 and A6:A10 are expanded and yielded, which prevents endless
        // recursion.
        var parents = _currentPath
            .OfType<CellRange>()
            .Where(range => range.WorkbookId == workbook.WorkbookId && range.Overlaps(referencedRange));

        var referenceRange = new CellRangeCollection { referencedRange };

        referenceRange.Remove(parents);

        foreach (var range in referenceRange.Select(remainingRange => CreateCellRange(workbook.WorkbookId, remainingRange)))
        {
            DetectSources(range);
            yield return range;
        }
    }

    /// <summary>
    /// Connections backed by a Power Query formula become Query nodes named after that formula; all
    /// other connections become Connection nodes. Both record the range they fill.
    /// </summary>
    private IExcelObject AnalyzeReference(Aspose.Cells.ExternalConnections.ExternalConnection connection, RiskFinder.Analysis.CellRange edgeRange)
    {
        if (connection.PowerQueryFormula is not null)
        {
            var name = connection.PowerQueryFormula.Name;
            var query = CreateQuery(_currentWorkbook.WorkbookId, name, edgeRange.ToString());
            DetectSources(query);
            return query;
        }
        else
        {
            var name = connection.Name;
            var excelConnection = CreateConnection(_currentWorkbook.WorkbookId, name, edgeRange.ToString());
            DetectSources(excelConnection);
            return excelConnection;
        }
    }

    /// <summary>
    /// Maps one result of the Power Query visitor to a graph object, or to null when it points at
    /// nothing known.
    /// </summary>
    private IExcelObject? AnalyzeReference(PowerQueryVisitorResult result)
    {
        switch (result.Type)
        {
            case PowerQueryVisitorResultType.Identifier when result.Value is string name:
                {
                    // Quoted identifiers lose the leading '#' and the quotes, so #"Sales Data"
                    // becomes Sales Data before it is matched against the query names.
                    if (name.StartsWith('#'))
                        name = name[1..].Trim('"');

                    var powerQueryFormula = _workbook.DataMashup.PowerQueryFormulas.FirstOrDefault(formula => formula.Name == name);

                    if (powerQueryFormula is not null)
                    {
                        var query = CreateQuery(_currentWorkbook.WorkbookId, powerQueryFormula.Name, null);

                        DetectSources(query);

                        return query;
                    }
                    else
                    {
                        return null;
                    }
                }
            case PowerQueryVisitorResultType.ExcelName when result.Value is string name:
                {
                    // The name is resolved relative to the active sheet. A name that the analysis
                    // lists as a defined name becomes a DefinedName node; any other name that
                    // resolves is traced as a plain range.
                    var definedNameRange = _workbook.Worksheets.GetRangeByName(name, _workbook.Worksheets.ActiveSheetIndex, true);

                    if (definedNameRange is not null && _analysis.DefinedNames.Contains(definedNameRange.Name, null))
                    {
                        var definedName = CreateDefinedName(_currentWorkbook.WorkbookId, definedNameRange.Name, null);
                        DetectSources(definedName);
                        return definedName;
                    }
                    else if (definedNameRange is not null)
                    {
                        var range = CreateCellRange(_currentWorkbook.WorkbookId, new RiskFinder.Analysis.CellRange(definedNameRange));
                        DetectSources(range);
                        return range;
                    }
                    else
                    {
                        // Range name doesn't exist
                        return null;
                    }
                }
            // External sources are always leaves.
            case PowerQueryVisitorResultType.ExternalSource when result.Value is IExcelObject obj:
                {
                    var source = CreateExternalSource(obj);
                    AddEndpoint(source);
                    return source;
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Registers a range or returns the equal instance already stored, so each distinct range has
    /// one Id. The Create methods below follow the same pattern.
    /// </summary>
    private CellRange CreateCellRange(int workbookId, RiskFinder.Analysis.CellRange rangeInformation)
    {
        var cellRange = new CellRange(workbookId, rangeInformation);

        // On a match, the stored instance is returned and the new one is dropped, so properties
        // set on the new object, such as DestinationRange, do not replace the stored values.
        if (_objects.TryGetValue(cellRange, out var obj))
            return (obj as CellRange)!;

        cellRange.Id = _objects.Count;
        _objects.Add(cellRange);

        return cellRange;
    }

    private DefinedName CreateDefinedName(int workbookId, string name, string? scope)
    {
        var definedName = new DefinedName(workbookId, name, scope);

        if (_objects.TryGetValue(definedName, out var obj))
            return (obj as DefinedName)!;

        definedName.Id = _objects.Count;
        _objects.Add(definedName);

        return definedName;
    }

    private PivotTable CreatePivotTable(int workbookId, string name, RiskFinder.Analysis.CellRange pivotRange)
    {
        var pivotTable = new PivotTable(workbookId, name, pivotRange.Worksheet, pivotRange.ToString(false));

        if (_objects.TryGetValue(pivotTable, out var obj))
            return (obj as PivotTable)!;

        pivotTable.Id = _objects.Count;
        _objects.Add(pivotTable);

        return pivotTable;
    }

    private Connection CreateConnection(int workbookId, string name, string? destinationRange)
    {
        var connection = new Connection(workbookId, name)
        { DestinationRange = destinationRange };

        if (_objects.TryGetValue(connection, out var obj))
            return (obj as Connection)!;

        connection.Id = _objects.Count;
        _objects.Add(connection);

        return connection;
    }

    private Query CreateQuery(int workbookId, string name, string? destinationRange)
    {
        var query = new Query(workbookId, name)
        { DestinationRange = destinationRange };

        if (_objects.TryGetValue(query, out var obj))
            return (obj as Query)!;

        query.Id = _objects.Count;
        _objects.Add(query);

        return query;
    }

    /// <summary>
    /// Objects that are already built are deduplicated through their own equality, and only new
    /// ones receive an Id.
    /// </summary>
    private IExcelObject CreateExternalSource(IExcelObject excelObject)
    {
        if (_objects.TryGetValue(excelObject, out var obj))
            return obj;

        excelObject.Id = _objects.Count;
        _objects.Add(excelObject);

        return excelObject;
    }

    /// <summary>
    /// A workbook's number is the count of workbooks seen so far. Id 0 is the inspected file, which
    /// Run creates first; it gets file metadata but no graph node. Later workbooks are registered
    /// as nodes.
    /// </summary>
    private Model.Objects.Workbook CreateWorkbook(string file)
    {
        if (!_workbooks.TryGetValue(file, out var workbook))
        {
            workbook = new Model.Objects.Workbook(_workbooks.Count, file);

            if (workbook.WorkbookId == 0)
            {
                workbook.FileSizeBytes = (int)new System.IO.FileInfo(_workbook.FileName).Length;
                workbook.LastModified = _workbook.BuiltInDocumentProperties.LastSavedTime;
                workbook.LastModifiedBy = _workbook.BuiltInDocumentProperties.LastSavedBy;
            }
            else
            {
                workbook.Id = _objects.Count;
                _objects.Add(workbook);
            }
            _workbooks.Add(workbook.FullPath, workbook);
        }

        return workbook;
    }
    /// <summary>
    /// Edges are stored by Id and carry optional highlights, which are positions in the target's
    /// text.
    /// </summary>
    private void AddEdge(IExcelObject from, IExcelObject to, List<int>? highlights = null)
    {
        if (from.Equals(to)) // This is possible if we have a name with self-reference.
            return;

        _edges.Add(new(from.Id, to.Id, highlights));
    }

    private void AddEndpoint(IExcelObject excelObject)
    {
        _endpoints.Add(excelObject);
    }

    /// <summary>
    /// Returns true on repeat visits. The node is marked on its first check, before its expansion
    /// starts.
    /// </summary>
    private bool AlreadyVisited(IExcelObject node) => !_visited.Add(node);

    /// <summary>
    /// Converts internal nodes into output objects, fills in details for items of the inspected
    /// workbook, sorts the endpoints, and copies highlights onto edges that lack them.
    /// </summary>
    private SourceDetectionResult GenerateResult()
    {
        var objects = new List<IExcelObject>();

        // The list is built in _objects enumeration order, and the lookups by Id below assume that
        // order matches the Ids assigned at insertion.
        foreach (var obj in _objects)
        {
            if (obj is CellRange range)
            {
                var newRange = new SpreadsheetCellRange(range.WorkbookId, range.Worksheet, range.ToString(false)) { Id = obj.Id };

                if (newRange.WorkbookId == _currentWorkbook.WorkbookId)
                {
                    newRange.CellCount = range.CellCount;
                    newRange.DataCellCount = _analysis.GetCellsWith(CellClassification.Data, range).Sum(x => x.CellCount);
                    newRange.FormulaCellCount = _analysis.GetCellsWith(CellClassification.Formula, range).Sum(x => x.CellCount);
                    newRange.EmptyCellCount = range.CellCount - _analysis.GetCellsWith(CellClassification.NonEmpty, range).Sum(x => x.CellCount);
                    // A formula is reported only when every cell is a formula cell, for example 10
                    // formula cells in a 10-cell range.
                    newRange.Formula = newRange.FormulaCellCount == newRange.CellCount ? _workbook.GetFormula(range) : null;
                    newRange.Value = _workbook.GetValue(range);
                }

                objects.Add(newRange);
            }
            else if (obj is DefinedName name)
            {
                if (name.WorkbookId == _currentWorkbook.WorkbookId)
                {
                    // Names are looked up by display name in the inspected workbook only.
                    name.Formula = _workbook.Worksheets.Names[name.DisplayName].RefersTo; // this can be uppercasing the refers to, so the formula can be slightly different
                    name.Value = _workbook.Worksheets.Names[name.DisplayName].GetValue();
                }

                objects.Add(name);
            }
            else
            {
                objects.Add(obj);
            }
        }

        var endpoints = _endpoints
            .Order(new ExcelObjectComparator(_workbook))
            .Select(x => objects[x.Id])
            .ToList();

        // An edge without highlights whose source is a range takes the highlights of a sibling
        // edge into the same target whose source range contains it. For example, the leftover
        // A4:A10 linked to a formula inherits the highlights of the edge from A1:A10 to that
        // formula.
        foreach (var incomingEdges in _edges.GroupBy(edge => edge.To))
        {
            foreach (var edge in incomingEdges.Where(edge => edge.Highlights is null))
            {
                var parent = _objects.ElementAt(edge.From);

                if (parent is CellRange range)
                {
                    edge.Highlights = incomingEdges.FirstOrDefault(x => x.Highlights is not null && _objects.ElementAt(x.From) is CellRange parent && parent.Contains(range))?.Highlights;
                }
            }
        }

        return new SourceDetectionResult
        {
            Objects = objects,
            Endpoints = endpoints,
            Edges = _edges,
            Workbooks = _workbooks,
        };
    }

    /// <summary>
    /// Orders endpoints by workbook, type, position or name, so the output is stable.
    /// </summary>
    private sealed class ExcelObjectComparator(Workbook workbook) : IComparer<IExcelObject>
    {
        private readonly Workbook _workbook = workbook;

        public int Compare(IExcelObject? x, IExcelObject? y)
        {
            // Null sorts before non-null.
            if (x is null || y is null)
            {
                if (!Equals(x, y)) return x is not null ? 1 : -1;
                return 0;
            }

            if (!x.WorkbookId.Equals(y.WorkbookId))
            {
                var workbookIdComparison = x.WorkbookId.CompareTo(y.WorkbookId);

                // If either workbook id is -1, the comparison is inverted, so items with workbook
                // id -1 sort after all others.
                if (x.WorkbookId != -1 && y.WorkbookId != -1) return workbookIdComparison;
                return -workbookIdComparison;
            }

            if (!x.Type.Equals(y.Type))
            {
                return x.Type.CompareTo(y.Type);
            }

            if (x is CellRange xr && y is CellRange yr)
            {
                // Only sheets of the inspected workbook (id 0) can be looked up, so those sort by
                // sheet position; sheets of other workbooks sort by name.
                var comparison = xr.WorkbookId == 0 && yr.WorkbookId == 0
                    ? _workbook.Worksheets[xr.Worksheet].Index.CompareTo(_workbook.Worksheets[yr.Worksheet].Index)
                    : string.Compare(xr.Worksheet, yr.Worksheet, StringComparison.Ordinal);

                if (comparison == 0)
                {
                    comparison = xr.StartRow.CompareTo(yr.StartRow);

                    if (comparison == 0)
                    {
                        comparison = xr.StartColumn.CompareTo(yr.StartColumn);
                    }
                }

                return comparison;
            }

            return string.Compare(x.DisplayName, y.DisplayName, StringComparison.Ordinal);
        }
    }

    /// <summary>
    /// Extends the analysis range with a graph Id and the owning workbook number, so equal
    /// addresses in different workbooks stay distinct in _objects.
    /// </summary>
    private sealed class CellRange : RiskFinder.Analysis.CellRange, IExcelObject
    {
        public int Id { get; set; }
        public int WorkbookId { get; }
        public ObjectType Type { get; } = ObjectType.CellRange;
        public string DisplayName => base.ToString()!;

        public CellRange(int workbookId, RiskFinder.Analysis.CellRange range) : base(range.Worksheet, range.StartRow, range.StartColumn, range.EndRow, range.EndColumn) => WorkbookId = workbookId;

        private bool Equals(CellRange other) => WorkbookId == other.WorkbookId && base.Equals(other);
        /// <summary>
        /// Compared with a plain analysis range, only the address is checked and the workbook
        /// number is ignored.
        /// </summary>
        public override bool Equals(object? obj) => obj is CellRange other ? Equals(other) : obj is RiskFinder.Analysis.CellRange otherRange && base.Equals(otherRange);
        public override int GetHashCode() => HashCode.Combine(WorkbookId, Worksheet, StartRow, StartColumn, EndRow, EndColumn);
        /// <summary>
        /// The workbook number is prefixed to the address, separated by " | ".
        /// </summary>
        public override string ToString() => WorkbookId + " | " + DisplayName;
    }
}
