/*
 * Fills a Connection model from the workbook's data connection of the same name and works out the
 * external endpoint it reads from. GetExternalSource looks the connection up and asks
 * GetConnectionDetails for a type label and endpoint, chosen by connection kind. It then copies
 * the description and either the command fields or a path, URL or connection string onto the
 * Connection. Database endpoints come from parsing the connection string with
 * DbConnectionStringBuilder. The static GetHighlights then finds the endpoint's reference inside
 * the stored connection text so a view can mark it. The Connection argument is changed in place
 * and the endpoint is returned, possibly null.
 */
using Aspose.Cells;
using Aspose.Cells.ExternalConnections;
using BellaTro.SourceInspector.Model.Objects;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using BellaTro.SourceInspector.Engine.Utility;

namespace BellaTro.SourceInspector.Engine.Helpers;

public class ConnectionGenerator(Aspose.Cells.Workbook workbook)
{
    public IExcelObject GetExternalSource(Connection connection)
    {
        // The connection is found by name in the workbook's DataConnections, so ConnectionName
        // must match a connection in this workbook.
        var connectionNode = workbook.DataConnections[connection.ConnectionName];

        GetConnectionDetails(connectionNode, out var connectionType, out var endpoint);

        connection.ConnectionType = connectionType;
        connection.Description = connectionNode.ConnectionDescription;

        // The workbook's own data model connection is matched by name before any type test. Like
        // DataModelConnection below, it gets only command type and text, never a connection
        // string.
        if (connectionNode.Name == "ThisWorkbookDataModel") // Model connection
        {
            connection.CommandType = GetCommandType(connectionNode);
            connection.CommandText = connectionNode.Command;
        }
        else if (connectionNode is DataModelConnection dmConnection)
        {
            connection.CommandType = GetCommandType(connectionNode);
            connection.CommandText = dmConnection.Command;
        }
        else if (connectionNode is DBConnection dbConnection)
        {
            connection.ConnectionString = dbConnection.ConnectionString;
            connection.CommandType = GetCommandType(dbConnection);
            connection.CommandText = dbConnection.Command;
        }
        else if (endpoint is ExternalFile externalFile)
        {
            connection.ConnectionString = externalFile.FullPath;
        }
        else if (endpoint is ExternalWebsite externalWebsite)
        {
            connection.ConnectionString = externalWebsite.Url;
        }

        // Null for data model connections and for kinds GetConnectionDetails does not recognise.
        return endpoint;
    }

    private void GetConnectionDetails(ExternalConnection connectionNode, out string connectionType, out IExcelObject endpoint)
    {
        switch (connectionNode)
        {
            case WebQueryConnection webQueryConnection:
                if (new Uri(webQueryConnection.Url).IsFile && webQueryConnection.Url.EndsWith(".xml"))
                {
                    connectionType = "XML File";
                    endpoint = new ExternalFile(webQueryConnection.Url);
                }
                else
                {
                    connectionType = "Web Query";
                    endpoint = new ExternalWebsite(webQueryConnection.Url);
                }
                break;
            // Any other connection with a SourceFile is classed by file extension. This comes
            // before the DBConnection case, so a database connection that names a source file gets
            // an ExternalFile endpoint, not a database.
            case not null when !string.IsNullOrEmpty(connectionNode.SourceFile):
                connectionType = GetConnectionTypeFromSourceFile(connectionNode);
                endpoint = new ExternalFile(connectionNode.SourceFile);
                break;
            case DBConnection dbConnection:
                connectionType = GetConnectionTypeFromSourceType(connectionNode);
                endpoint = GetExternalDatabaseFromConnectionString(dbConnection);
                break;
            case DataModelConnection:
                connectionType = "Worksheet Data Connection";
                endpoint = null;
                break;
            default:
                connectionType = null;
                endpoint = null;
                break;
        }
    }

    /// <summary>
    /// Path.GetExtension keeps the dot and the case, so "C:\q\sales.dqy" gives ".dqy" → "Database
    /// Query". An upper-case ".XLSX" or an unlisted extension gives null.
    /// </summary>
    private string GetConnectionTypeFromSourceFile(ExternalConnection connectionNode)
    {
        return Path.GetExtension(connectionNode.SourceFile) switch
        {
            ".odc" => "Office Data Connection",
            ".mdb" or ".mde" => "Microsoft Access Database",
            ".accdb" or ".accde" => "Microsoft Access 2007 Database",
            ".ols" => "Microsoft Office List Shortcut",
            ".udl" => "Microsoft Data Link",
            ".dsn" => "ODBC File DSN",
            ".xls" or ".xlsx" or ".xlsm" or ".xlsb" => "Excel File",
            ".atom" or ".atomsvc" => "Data Feed ATOM File",
            ".asp" or ".htm" or ".mht" or ".mhtml" or ".html" => "Web Page",
            ".csv" or ".asc" or ".txt" or ".prn" or ".tab" => "Text File",
            ".iqy" => "Web Query",
            ".dqy" or ".rqy" => "Database Query",
            ".oqy" => "OLAP Query",
            ".cub" => "Cube File",
            ".xml" => "XML File",
            ".xsd" => "XML Schema File",
            ".odt" => "OpenDocument Text File",
            _ => null
        };
    }

    /// <summary>
    /// The arm order matters: an OLE DB source whose command type is WebBasedList is labelled
    /// "SharePoint List" even if it also names an ODC file.
    /// </summary>
    private string GetConnectionTypeFromSourceType(ExternalConnection connectionNode)
    {
        return connectionNode.SourceType switch
        {
            ConnectionDataSourceType.ODBCBasedSource => "Database Query",
            ConnectionDataSourceType.OLEDBBasedSource when connectionNode.CommandType == OLEDBCommandType.WebBasedList => "SharePoint List",
            ConnectionDataSourceType.OLEDBBasedSource when !string.IsNullOrEmpty(connectionNode.OdcFile) => "Office Data Connection",
            ConnectionDataSourceType.OLEDBBasedSource => "OLE DB Query",
            ConnectionDataSourceType.ADORecordSet => "ADO Recordset",
            _ => null
        };
    }

    /// <summary>
    /// Returns null when there is no connection string or it has no '='. Otherwise keys are tried
    /// in this order: SharePoint provider, any Provider, Driver, then DSN. A string with none of
    /// these keys also gives null.
    /// </summary>
    private IExcelObject GetExternalDatabaseFromConnectionString(DBConnection dbConnection)
    {
        if (dbConnection.ConnectionString is not null and var connectionString && connectionString.Contains('='))
        {
            // Named properties might not be set for every connection string,
            // so use a dictionary to retrieve the property values (like legacy code did).
            var properties = new DbConnectionStringBuilder { ConnectionString = connectionString };

            // The provider name must match exactly; server and list name are then taken from the
            // LISTWEB and LISTNAME elements of the command text.
            if (properties.ContainsKey("Provider") && properties["Provider"].ToString() == "Microsoft.Office.List.OLEDB.2.0")
            {
                const string type = "SharePoint List";
                string server = RegexHelper.IsMatch(dbConnection.Command, "<LISTWEB>(.*)</LISTWEB>", out var matchServer) ? matchServer.Groups[1].Value : null;
                string database = RegexHelper.IsMatch(dbConnection.Command, "<LISTNAME>(.*)</LISTNAME>", out var matchListName) ? matchListName.Groups[1].Value : null;
                return new ExternalDatabase(type, server, database);
            }

            // OLE DB style strings use "Data Source" for the server and "Initial Catalog" for the
            // database.
            if (properties.ContainsKey("Provider"))
            {
                var provider = properties.GetValueOrDefault("Provider")?.ToString();
                var server = properties.GetValueOrDefault("Data Source")?.ToString();
                var database = properties.GetValueOrDefault("Initial Catalog")?.ToString();

                // Only the text before the first dot is compared, so "MSOLAP.8" becomes "Analysis
                // Services" and "SQLOLEDB.1" becomes "SQL Server". An unlisted provider such as
                // "Microsoft.ACE.OLEDB.12.0" is kept whole.
                provider = provider?.Split('.').FirstOrDefault() switch
                {
                    "MSDAORA" => "Oracle",
                    "MSOLAP" => "Analysis Services",
                    "MSOLEDBSQL" => "SQL Server",
                    "SQLOLEDB" => "SQL Server",
                    _ => provider
                };
                return new ExternalDatabase(provider, server, database);
            }

            // ODBC driver strings use "Server" and "Database". Surrounding braces are trimmed from
            // the driver, so "{SQL Server}" becomes "SQL Server".
            if (properties.ContainsKey("Driver"))
            {
                var driver = properties.GetValueOrDefault("Driver")?.ToString();
                var server = properties.GetValueOrDefault("Server")?.ToString();
                var database = properties.GetValueOrDefault("Database")?.ToString();
                return new ExternalDatabase(driver?.TrimStart('{').TrimEnd('}'), server, database);
            }

            // A DSN-only string has no server key, so the DSN name is stored in the server slot.
            if (properties.ContainsKey("DSN"))
            {
                const string type = "ODBC Data Source";
                var dsn = properties.GetValueOrDefault("DSN")?.ToString();
                var database = properties.GetValueOrDefault("Database")?.ToString();
                return new ExternalDatabase(type, dsn, database);
            }

        }
        return null;
    }

    /// <summary>
    /// Turns the command type into a display label; values not listed map to null.
    /// </summary>
    private string GetCommandType(ExternalConnection connectionNode)
    {
        return connectionNode.CommandType switch
        {
            OLEDBCommandType.None => "None",
            OLEDBCommandType.CubeName => "Cube",
            OLEDBCommandType.SqlStatement => "SQL",
            OLEDBCommandType.TableName => "Table",
            OLEDBCommandType.DefaultInformation => "Default",
            OLEDBCommandType.WebBasedList => "Web Based List",
            OLEDBCommandType.TableCollection => "Table Collection",
            _ => null
        };
    }

    /// <summary>
    /// The highlights value shows which part of the connection view should be highlighted
    /// to link the connection detail to the node elements. This helps with cross-referencing.
    /// </summary>
    /// <returns>Highlights for connection view.</returns>
    public static List<int> GetHighlights(Connection connection, IExcelObject endpoint)
    {
        // A connection string is preferred over command text, so data model connections, which
        // have only command text, are searched in their command.
        var command = connection.ConnectionString ?? connection.CommandText;
        var endpointReference = endpoint switch
        {
            ExternalDatabase database => database.Server,
            ExternalFile file => file.FullPath,
            ExternalFolder folder => folder.FullPath,
            ExternalWebsite website => website.Url,
            _ => null
        };
        // The result is a start and end offset pair for the first ordinal, case-sensitive match.
        // For example, in "Provider=SQLOLEDB.1;Data Source=srv01" the server "srv01" gives [32,
        // 37]. Null is returned if either text is missing or there is no match.
        if (command != null && endpointReference != null)
        {
            var match = command.IndexOf(endpointReference, StringComparison.Ordinal);
            if (match != -1)
            {
                return [match, match + endpointReference.Length];
            }
        }

        return null;
    }
}
