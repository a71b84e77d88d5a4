/*
 * Links each pivot table to what feeds it: a named connection or query when it has an external
 * source, otherwise the Excel objects named by its data-source formula. References are yielded
 * lazily during enumeration, and an external source takes precedence, so a pivot table with both
 * never has its data source analyzed.
 */
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Engine.References
{
    public class PivotTableReferenceGenerator : ReferenceGenerator
    {
        private readonly List<PivotTable> _pivotTables;

        public PivotTableReferenceGenerator(List<PivotTable> pivotTables, ReferenceObjects referenceObjects, ILogger logger)
            : base(referenceObjects, logger)
        {
            _pivotTables = pivotTables;
        }
        
        public IEnumerable<PivotTableReference> GetReferences()
        {
            foreach (PivotTable pivotTable in _pivotTables)
            {
                if (pivotTable.ExternalSource != null)
                {
                    switch (pivotTable.ExternalSource)
                    {
                        // Connections are checked before queries; when a connection has the same
                        // name the query case is never tried, and when neither matches the pivot
                        // table gets no reference.
                        case var source when _excelObjects.Connections.FirstOrDefault(x => x.Name == pivotTable.ExternalSource) is Connection connection:
                            yield return new PivotTableReference
                            {
                                From = pivotTable,
                                To = connection,
                            };
                            break;
                        // Queries are matched on their connection name, not on their own name.
                        case var source when _excelObjects.Queries.FirstOrDefault(x => x.ConnectionName == pivotTable.ExternalSource) is Query query:
                            yield return new PivotTableReference
                            {
                                From = pivotTable,
                                To = query,
                            };
                            break;
                    }
                }
                else if (pivotTable.DataSource != null)
                {
                    // Shared base-class state, reset for each pivot table just before its formula
                    // is analyzed.
                    _currentWorksheet = pivotTable.Worksheet;
                    IEnumerable<IExcelObject> excelObjects = AnalyzeFormula(pivotTable.DataSource, "pivot table " + pivotTable.Worksheet + "!" + pivotTable.Name);
                    foreach (IExcelObject excelObject in excelObjects)
                    {
                        // It tries to reference the pivot table itself, which we can ignore
                        if (excelObject is Worksheet worksheet && worksheet.Name == pivotTable.Worksheet)
                        {
                            // Skips only the sheet that holds this pivot table; other worksheets
                            // still become references.
                            continue;
                        }

                        yield return new PivotTableReference
                        {
                            From = pivotTable,
                            To = excelObject,
                        };
                    }
                }
            }
        }
    }
}
