/*
 * Links each table that is fed from outside the workbook to the connection or query that supplies
 * it. This is done by matching the table's `ExternalSource` against connection and query names.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Engine.References
{
    public class TableReferenceGenerator : ReferenceGenerator
    {
        private readonly List<Table> _tables;

        public TableReferenceGenerator(List<Table> tables, ReferenceObjects excelObjects, ILogger logger) : base(excelObjects, logger)
        {
            _tables = tables;
        }

        public IEnumerable<TableReference> GetReferences()
        {
            // A connection whose `Name` equals the table's `ExternalSource` wins. Otherwise a
            // query whose `ConnectionName` equals it is used. Matching uses `==`, so it is
            // case-sensitive and ignores `_comparison`. Tables with no source, or no match,
            // produce no reference.
            foreach (Table table in _tables)
            {
                if (table.ExternalSource != null)
                {
                    IExcelObject? source = _excelObjects.Connections.FirstOrDefault(x => x.Name == table.ExternalSource) ??
                                           (IExcelObject?)_excelObjects.Queries.FirstOrDefault(x => x.ConnectionName == table.ExternalSource);

                    if (source != null)
                    {
                        yield return new TableReference
                        {
                            From = table,
                            To = source
                        };
                    }
                }
            }
        }
    }
}
