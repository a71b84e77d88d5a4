/*
 * Runs a fixed pipeline over an Aspose.Cells workbook: it builds model objects for each kind of
 * Excel item, collects references between them, gives every object an Id, attaches per-sheet items
 * to their worksheet, and then packs everything into an AnalysisResult. All stages share state
 * through the instance fields, so the calls in Analyze must run in the order written. Cancellation
 * is checked between stages, never inside one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Engine.References;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;
using ChartGenerator = BellaTro.Explore.Engine.Objects.ChartGenerator;
using ConditionalFormatRuleGenerator = BellaTro.Explore.Engine.Objects.ConditionalFormatRuleGenerator;
using ConnectionGenerator = BellaTro.Explore.Engine.Objects.ConnectionGenerator;
using DataValidationRuleGenerator = BellaTro.Explore.Engine.Objects.DataValidationRuleGenerator;
using DefinedNameGenerator = BellaTro.Explore.Engine.Objects.DefinedNameGenerator;
using ExternalSourceGenerator = BellaTro.Explore.Engine.Objects.ExternalSourceGenerator;
using PictureGenerator = BellaTro.Explore.Engine.Objects.PictureGenerator;
using PivotTableGenerator = BellaTro.Explore.Engine.Objects.PivotTableGenerator;
using QueryGenerator = BellaTro.Explore.Engine.Objects.QueryGenerator;
using TableGenerator = BellaTro.Explore.Engine.Objects.TableGenerator;
using VbaModuleGenerator = BellaTro.Explore.Engine.Objects.VbaModuleGenerator;
using WorkbookGenerator = BellaTro.Explore.Engine.Objects.WorkbookGenerator;
using WorksheetGenerator = BellaTro.Explore.Engine.Objects.WorksheetGenerator;

namespace BellaTro.Explore.Engine;

/// <summary>
/// Holds the results of each stage in fields that the next stage reads, so one instance carries the
/// state of its latest Analyze call.
/// </summary>
public class ExcelAnalyzer
{
    /// <summary>
    /// Never null after construction, so the LogDebug calls need no null checks.
    /// </summary>
    private readonly ILogger _logger;

    /// <summary>
    /// These MultiLookup fields are later read by worksheet name through GetOrDefault in
    /// AssignWorksheetProperties, and flattened through Values everywhere else.
    /// </summary>
    private MultiLookup<string, Chart> _charts;
    private MultiLookup<string, ConditionalFormatRule> _conditionalFormatRules;
    /// <summary>
    /// The plain lists are kept for kinds of item that are not grouped per sheet here; VBA modules
    /// are matched to sheets by their Worksheet property instead.
    /// </summary>
    private List<Connection> _connections;
    private MultiLookup<string, DataValidationRule> _dataValidationRules;
    private MultiLookup<string, DefinedName> _definedNames;
    private List<ExternalSource> _externalSources;
    private List<UniqueFormula> _formulas;
    private MultiLookup<string, Picture> _pictures;
    private MultiLookup<string, PivotTable> _pivotTables;
    private List<Query> _queries;
    private MultiLookup<string, Table> _tables;
    private List<VbaModule> _vbaModules;
    private List<Worksheet> _worksheets;
    private Workbook _workbook;

    /// <summary>
    /// Filled by GenerateReferences and read by AssignWorksheetProperties and GenerateResult.
    /// </summary>
    private List<IReference> _references;
    /// <summary>
    /// Running total used only by GetCurrentReferenceCount, so each log line can report how many
    /// references the latest stage added.
    /// </summary>
    private int _referenceCount;

    /// <summary>
    /// Read in GenerateResult to choose the key of the Worksheets dictionary.
    /// </summary>
    public static AnalyzerContext Context { get; }

    /// <summary>
    /// A missing logger is replaced with the no-op NullLogger, so logging calls stay valid without
    /// a configured logger.
    /// </summary>
    public ExcelAnalyzer(ILogger logger = null)
    {
        _logger = logger ?? NullLogger<ExcelAnalyzer>.Instance;
    }

    /// <summary>
    /// Order matters: references are built from the generated objects, Ids must exist before
    /// GenerateResult keys its dictionaries by Id, and sheet properties need both the objects and
    /// the references.
    /// </summary>
    public AnalysisResult Analyze(Aspose.Cells.Workbook workbook, CancellationToken cancellationToken = default)
    {
        GenerateExcelObjects(workbook, cancellationToken);
        GenerateReferences(cancellationToken);
        AssignObjectIds();
        AssignWorksheetProperties();
        return GenerateResult();
    }

    /// <summary>
    /// Worksheets are built first because formulas are taken from them, and the workbook is built
    /// last because its generator takes the worksheet and VBA module lists.
    /// </summary>
    private void GenerateExcelObjects(Aspose.Cells.Workbook workbook, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Generating Excel objects..");

        // Throws OperationCanceledException if cancellation was requested, which stops the
        // pipeline before the next generator runs; fields set by earlier stages keep their values.
        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing worksheets..");

        _worksheets = new WorksheetGenerator(workbook, _logger).GetObjects();

        _logger.LogDebug(">> {Count} worksheets", _worksheets.Count);

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing charts..");

        _charts = new ChartGenerator(workbook).GetObjects();

        _logger.LogDebug(">> {Count} charts", _charts.Values.Count());

        cancellationToken.ThrowIfCancellationRequested();
        
        _logger.LogDebug("Analyzing conditional format rules..");
        
        _conditionalFormatRules = new ConditionalFormatRuleGenerator(workbook).GetObjects();
        
        _logger.LogDebug(">> {Count} conditional format rules", _conditionalFormatRules.Values.Count());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing data validation rules..");

        _dataValidationRules = new DataValidationRuleGenerator(workbook).GetObjects();

        _logger.LogDebug(">> {Count} data validation rules", _dataValidationRules.Values.Count());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing defined names..");

        _definedNames = new DefinedNameGenerator(workbook).GetObjects();

        _logger.LogDebug(">> {Count} defined names", _definedNames.Values.Count());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing external sources..");

        _externalSources = new ExternalSourceGenerator(workbook).GetObjects();

        _logger.LogDebug(">> {Count} external sources", _externalSources.Count);

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing formulas..");

        // Formulas come from the worksheets already built, not from a separate generator, so this
        // step must follow WorksheetGenerator.
        _formulas = _worksheets.SelectMany(x => x.Formulas).ToList();

        _logger.LogDebug(">> {Count} formulas", _formulas.Count);

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing pictures..");

        _pictures = new PictureGenerator(workbook).GetObjects();

        _logger.LogDebug(">> {Count} pictures", _pictures.Values.Count());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing pivot tables..");

        _pivotTables = new PivotTableGenerator(workbook).GetObjects();

        _logger.LogDebug(">> {Count} pivot tables", _pivotTables.Values.Count());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing queries & connections..");

        // Queries and connections are built together, and the log line reports their combined
        // count.
        _queries = new QueryGenerator(workbook).GetObjects();
        _connections = new ConnectionGenerator(workbook).GetObjects();

        _logger.LogDebug(">> {Count} queries & connections", _queries.Count + _connections.Count);

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing tables..");

        _tables = new TableGenerator(workbook).GetObjects();

        _logger.LogDebug(">> {Count} tables", _tables.Values.Count());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing VBA modules..");

        _vbaModules = new VbaModuleGenerator(workbook).GetObjects();

        _logger.LogDebug(">> {Count} VBA modules", _vbaModules.Count);

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Analyzing workbook..");

        // Gets the worksheet and VBA module lists built above, so it cannot move before those
        // steps.
        _workbook = new WorkbookGenerator(workbook, _worksheets, _vbaModules).GetObject();

        _logger.LogDebug(">> {Count} workbook", 1);
    }

    /// <summary>
    /// Runs one reference generator per kind of source object, and all of them share the same
    /// ReferenceObjects lookup. Their results are appended to _references in a fixed order, so the
    /// index of a reference in the result depends on that order.
    /// </summary>
    private void GenerateReferences(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Generating references..");

        // Targets that references can point at are collected once here. Worksheets are keyed by
        // name, so two sheets with the same name would make ToDictionary throw ArgumentException.
        ReferenceObjects referenceObjects = new()
        {
            Connections = _connections,
            DefinedNames = _definedNames.Values.ToList(),
            ExternalSources = _externalSources,
            Tables = _tables.Values.ToList(),
            Queries = _queries,
            PivotTables = _pivotTables.Values.ToList(),
            Worksheets = _worksheets.ToDictionary(x => x.Name)
        };

        // Starts an empty list for this run; every later stage only appends to it.
        _references = [];

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Inspecting charts..");

        // Each generator gets a flat list drawn from its lookup, because references are gathered
        // across all sheets at once.
        _references.AddRange(new ChartReferenceGenerator(_charts.Values.ToList(), referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());

        cancellationToken.ThrowIfCancellationRequested();
        
        _logger.LogDebug("Inspecting conditional format rules..");
        
        _references.AddRange(new ConditionalFormatReferenceGenerator(_conditionalFormatRules.Values.ToList(), referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Inspecting data validation rules..");

        _references.AddRange(new DataValidationReferenceGenerator(_dataValidationRules.Values.ToList(), referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Inspecting defined names..");

        _references.AddRange(new DefinedNameReferenceGenerator(_definedNames.Values.ToList(), referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Inspecting formulas..");

        _references.AddRange(new FormulaReferenceGenerator(_formulas, referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Inspecting pictures..");

        _references.AddRange(new PictureReferenceGenerator(_pictures.Values.ToList(), referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Inspecting pivot tables..");

        _references.AddRange(new PivotTableReferenceGenerator(_pivotTables.Values.ToList(), referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Inspecting queries & connections..");

        // Both generators append before the single count log, so the logged figure covers queries
        // and connections together.
        _references.AddRange(new QueryReferenceGenerator(_queries, referenceObjects, _logger).GetReferences());
        _references.AddRange(new ConnectionReferenceGenerator(_connections, referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Inspecting tables..");

        _references.AddRange(new TableReferenceGenerator(_tables.Values.ToList(), referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());

        cancellationToken.ThrowIfCancellationRequested();

        _logger.LogDebug("Inspecting VBA modules..");

        _references.AddRange(new VbaReferenceGenerator(_vbaModules, referenceObjects, _logger).GetReferences());

        _logger.LogDebug(">> {Count} references", GetCurrentReferenceCount());
    }

    /// <summary>
    /// Returns the growth since the last call and stores the new total. For example, if charts add
    /// 5 references, the first call returns 5 and stores 5. If conditional formats bring the total
    /// to 12, the next call returns 7.
    /// </summary>
    private int GetCurrentReferenceCount()
    {
        var count = _references.Count - _referenceCount;

        _referenceCount = _references.Count;

        return count;
    }

    /// <summary>
    /// Each kind of object gets its own numbering from zero under its own prefix, so Ids stay
    /// unique across kinds even though the numbers repeat.
    /// </summary>
    private void AssignObjectIds()
    {
        _logger.LogDebug("Collecting all Excel objects..");

        AssignObjectIds(_charts, "chart-");
        AssignObjectIds(_conditionalFormatRules, "conditional-format-rule-");
        AssignObjectIds(_connections, "connection-");
        AssignObjectIds(_dataValidationRules, "data-validation-rule-");
        AssignObjectIds(_definedNames, "defined-name-");
        AssignObjectIds(_externalSources, "external-source-");
        AssignObjectIds(_formulas, "formula-");
        AssignObjectIds(_pictures, "picture-");
        AssignObjectIds(_pivotTables, "pivot-table-");
        AssignObjectIds(_queries, "query-");
        AssignObjectIds(_tables, "table-");
        AssignObjectIds(_vbaModules, "vba-module-");
        AssignObjectIds(_worksheets, "worksheet-");
    }

    /// <summary>
    /// Numbers objects in the order the collection enumerates them; for example, three charts
    /// become chart-0, chart-1 and chart-2. An empty collection assigns nothing. Lookups can be
    /// passed in because they enumerate their values as IExcelObject.
    /// </summary>
    private static void AssignObjectIds(IEnumerable<IExcelObject> excelObjects, string prefix)
    {
        var index = 0;

        foreach (IExcelObject excelObject in excelObjects)
        {
            excelObject.Id = prefix + index;
            index++;
        }
    }

    /// <summary>
    /// Must run after AssignObjectIds and GenerateReferences, because it stores the same object
    /// instances on each sheet and reads _references to set the input and output flags.
    /// </summary>
    private void AssignWorksheetProperties()
    {
        _logger.LogDebug("Collecting all worksheet objects..");

        foreach (Worksheet worksheet in _worksheets)
        {
            // Each list is copied out with ToList, so the sheet gets its own list of the shared
            // object instances.
            worksheet.Charts = _charts.GetOrDefault(worksheet.Name).ToList();
            worksheet.ConditionalFormatRules = _conditionalFormatRules.GetOrDefault(worksheet.Name).ToList();
            worksheet.DataValidationRules = _dataValidationRules.GetOrDefault(worksheet.Name).ToList();
            worksheet.DefinedNames = _definedNames.GetOrDefault(worksheet.Name).ToList();
            worksheet.Pictures = _pictures.GetOrDefault(worksheet.Name).ToList();
            worksheet.PivotTables = _pivotTables.GetOrDefault(worksheet.Name).ToList();
            worksheet.Tables = _tables.GetOrDefault(worksheet.Name).ToList();
            // VBA modules are held in a plain list, so they are matched by comparing each module's
            // Worksheet value to the sheet name.
            worksheet.VbaModules = _vbaModules.Where(x => x.Worksheet == worksheet.Name).ToList();

            // A sheet is an input if any reference points into it from another sheet, and an
            // output if any reference points from it to another sheet. For example, a reference
            // from Sheet1 to Sheet2 makes Sheet2 an input and Sheet1 an output, while references
            // inside one sheet set neither flag.
            worksheet.IsInput = _references.Exists(x => x.From.GetWorksheet() != worksheet.Name && x.To.GetWorksheet() == worksheet.Name);
            worksheet.IsOutput = _references.Exists(x => x.From.GetWorksheet() == worksheet.Name && x.To.GetWorksheet() != worksheet.Name);
        }
    }

    /// <summary>
    /// Every collection is keyed by the Id assigned earlier, so this must run after
    /// AssignObjectIds. A fresh Guid tags each result, and References is the same list instance
    /// that the analyzer filled. Worksheets are keyed by Name when Context is UnitTests and by Id
    /// otherwise.
    /// </summary>
    private AnalysisResult GenerateResult()
    {
        _logger.LogDebug("Generating analysis result..");

        return new AnalysisResult
        {
            Guid = Guid.NewGuid(),
            Charts = _charts.Values.ToDictionary(x => x.Id),
            ConditionalFormatRules = _conditionalFormatRules.Values.ToDictionary(x => x.Id),
            Connections = _connections.ToDictionary(x => x.Id),
            DataValidationRules = _dataValidationRules.Values.ToDictionary(x => x.Id),
            DefinedNames = _definedNames.Values.ToDictionary(x => x.Id),
            ExternalSources = _externalSources.ToDictionary(x => x.Id),
            Formulas = _formulas.ToDictionary(x => x.Id),
            Pictures = _pictures.Values.ToDictionary(x => x.Id),
            PivotTables = _pivotTables.Values.ToDictionary(x => x.Id),
            References = _references,
            Queries = _queries.ToDictionary(x => x.Id),
            Tables = _tables.Values.ToDictionary(x => x.Id),
            VbaModules = _vbaModules.ToDictionary(x => x.Id),
            Worksheets = Context == AnalyzerContext.UnitTests
                ? _worksheets.ToDictionary(x => x.Name)
                : _worksheets.ToDictionary(x => x.Id)
            ,
            Workbook = _workbook
        };
    }
}
