/*
 * Links each data connection to what it draws from: its external source when one is set, and, for
 * a "Table Collection" command, the first object found in the command text. A connection can thus
 * yield zero, one or two references, produced lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Engine.References;

public class ConnectionReferenceGenerator : ReferenceGenerator
{
    private readonly List<Connection> _connections;

    public ConnectionReferenceGenerator(List<Connection> connections, ReferenceObjects excelObjects, ILogger logger) : base(excelObjects, logger)
    {
        _connections = connections;
    }

    public IEnumerable<IReference> GetReferences()
    {
        foreach (Connection connection in _connections)
        {
            if (connection.ExternalSource != null)
            {
                // The source string is turned into an ExternalSource through FindOrAdd on the
                // ExternalSources collection held by the base class.
                ExternalSource source = _excelObjects.ExternalSources.FindOrAdd(connection.ExternalSource);

                yield return new ConnectionReference
                {
                    From = connection,
                    To = source
                };
            }

            if (connection.CommandType == "Table Collection" && connection.CommandText != null)
            {
                // Only the first analyzed object is used. FirstOrDefault gives null when the text
                // names nothing, and then no reference is yielded.
                IExcelObject obj = AnalyzeFormula(connection.CommandText, $"connection {connection.Name}").FirstOrDefault();

                if (obj != null)
                {
                    yield return new ConnectionReference
                    {
                        From = connection,
                        To = obj
                    };
                }
            }
        }
    }
}
