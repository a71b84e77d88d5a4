/*
 * Turns a workbook's data connections, except those that carry a Power Query formula, into
 * Connection model objects sorted by name. GetObjects drives the loop and tags any failure with
 * the connection's name. GenerateExternalConnection first asks GetConnectionDetails for a type
 * label and an ExternalSource, then fills fields according to the concrete connection class. The
 * small mapping helpers turn library enums and connection-string keys into display text and return
 * null for anything they do not recognise. Apart from the workbook, the generator keeps no state
 * between calls, and each GetObjects call builds a new list.
 */
using System.Data.Common;
using Aspose.Cells;
using Aspose.Cells.ExternalConnections;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;
using DataModelConnection = Aspose.Cells.ExternalConnections.DataModelConnection;

namespace BellaTro.Explore.Engine.Objects;

public class ConnectionGenerator
{
    /// <summary>
    /// Workbook read by every generation step; it is set once in the constructor.
    /// </summary>
    private readonly Workbook _workbook;

    public ConnectionGenerator(Workbook i) { _workbook = i; }

    #region Public Methods

    public List<Connection> GetObjects()
    {
        var result = new List<Connection>();

        // Connections with a non-null PowerQueryFormula are skipped entirely. Ordering by Name
        // makes the output independent of the workbook's internal connection order, and ToList
        // snapshots the filtered sequence before generation starts.
        foreach (var item in _workbook.DataConnections.Where(x => x.PowerQueryFormula == null).OrderBy(x => x.Name)
            .ToList())
            try { result.Add(GenerateExternalConnection(item)); }
            catch (Exception ex)
            {
                // The exception is annotated rather than wrapped, and the bare throw rethrows it
                // with its original stack trace, so callers see the underlying error type plus a
                // message naming the failing connection.
                ex.Data["ErrorMessage"] = $"Error at connection {item.Name}";
                throw;
            }

        return result;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Common properties are filled first, then a branch per connection kind overrides or adds
    /// fields and may return early, so the order of the checks below decides which branch a
    /// connection reaches. For example, a RefreshInternal of 15 yields "Every 15 minutes", while
    /// zero or a negative value leaves RefreshInterval null.
    /// </summary>
    private Connection GenerateExternalConnection(ExternalConnection i)
    {
        // Get connection source
        GetConnectionDetails(i, out var connectionType, out var source);

        // Generate connection
        var result = new Connection
                     {
                         Name              = i.Name,
                         ConnectionType    = connectionType,
                         Description       = i.ConnectionDescription,
                         BackgroundRefresh = i.BackgroundRefresh,
                         RefreshInterval   = i.RefreshInternal > 0 ? $"Every {i.RefreshInternal} minutes" : null,
                         RefreshOnLoad     = i.RefreshOnLoad,
                         ExternalSource    = source
                     };

        // Handle ThisWorkbookDataModel
        if (i.Name == "ThisWorkbookDataModel")
        {
            // This is matched by name before the type checks, so such a connection is always
            // reported hidden with its command even if it is also a DataModelConnection or
            // DBConnection; no connection string or authentication fields are filled for it.
            result.CommandType = GetCommandType(i);
            result.CommandText = i.Command;
            result.IsHidden    = true;
            return result;
        }

        // Handle DataModelConnection
        if (i is DataModelConnection dataModelConnection)
        {
            // Data model connections keep their command, but BackgroundRefresh is reset to null
            // here, overriding the value copied above.
            result.CommandType       = GetCommandType(i);
            result.CommandText       = dataModelConnection.Command;
            result.BackgroundRefresh = null;
            return result;
        }

        // Handle DBConnection
        else if (i is DBConnection dbConnection)
        {
            // For database connections the ODC path and raw connection string are copied as they
            // are, and both authentication helpers read CredentialsMethodType.
            result.ConnectionFile     = dbConnection.OdcFile;
            result.ConnectionString   = dbConnection.ConnectionString;
            result.CommandType        = GetCommandType(i);
            result.CommandText        = dbConnection.Command;
            result.AuthenticationMethod = GetAuthenticationMethod(i);
            result.AuthenticationInfo = GetAuthenticationInfo(i);

            // Clear source from PowerQuery OleDb connections and mark hidden
            if (source is ExternalDatabase { DatabaseType: "Microsoft.Mashup.OleDb.1" })
            {
                // This match works because GetExternalDatabaseFromConnectionString keeps the full
                // provider string when its first dot-separated segment is not in its map:
                // "Microsoft.Mashup.OleDb.1" splits to "Microsoft", which falls to the default
                // arm. Such a connection is reported hidden with no external source.
                result.ExternalSource = null;
                result.IsHidden       = true;
            }

            // Mark some connections as hidden
            else if (i.Name.StartsWith("ModelConnection_ExternalData")) result.IsHidden = true;
        }
        else
        {
            // File
            if (source is ExternalFile file) result.ConnectionFile = file.FullPath;

            // Web
            else if (source is ExternalWebsite website) result.ConnectionString = website.Url;
        }

        // Reached by database connections and by every other class not handled above; for the
        // latter, only the file path or website URL from the source is added.
        return result;
    }

    /// <summary>
    /// The cases are tried in order: web queries first, then any connection with a SourceFile, then
    /// database connections, then data model connections. A database connection that has a
    /// SourceFile therefore gets its label from the file extension and an ExternalFile source, not
    /// a parsed connection string.
    /// </summary>
    private void GetConnectionDetails(ExternalConnection i, out string? connectionType, out ExternalSource? source)
    {
        switch (i)
        {
            // Web query
            case WebQueryConnection wqc:
            {
                // The Uri constructor throws for a URL it cannot parse, and that exception reaches
                // GetObjects tagged with the connection name. A file URI ending in ".xml" becomes
                // "XML File", while an http URL or a file with another extension becomes "Web
                // Query"; the extension check is case-sensitive, so ".XML" counts as a web query.
                if (new Uri(wqc.Url).IsFile && wqc.Url.EndsWith(".xml"))
                {
                    connectionType = "XML File";
                    source         = new ExternalFile(wqc.Url);
                    break;
                }

                {
                    connectionType = "Web Query";
                    source         = new ExternalWebsite(wqc.Url);
                    break;
                }
            }

            // Others that need source information for detecting connection type
            case not null when !string.IsNullOrEmpty(i.SourceFile):
                // Path.GetExtension keeps the leading dot and the original casing, and the switch
                // matches exactly, so "data.csv" is "Text File" but "data.CSV" gets a null label.
                connectionType = GetConnectionTypeFromSourceFile(i);
                source         = new ExternalFile(i.SourceFile);
                break;

            // Database
            case DBConnection dbc:
                // The label comes from the source type and command type, and the source comes from
                // parsing the connection string, which may yield null.
                connectionType = GetConnectionTypeFromSourceType(i);
                source         = GetExternalDatabaseFromConnectionString(dbc);
                break;

            // Unsupported feature
            case DataModelConnection:
                // Data model connections get a fixed label and no source.
                connectionType = "Worksheet Data Connection";
                source         = null;
                break;

            // Other
            default:
                // Any other class gets neither a label nor a source, so GenerateExternalConnection
                // fills only the common fields for it.
                connectionType = null;
                source         = null;
                break;
        }
    }

    private string? GetConnectionTypeFromSourceFile(ExternalConnection i)
    {
        // Unlisted extensions, including a missing one, map to null.
        return Path.GetExtension(i.SourceFile) switch
        {
            ".odc"                                                 => "Office Data Connection",
            ".mdb" or ".mde"                                       => "Microsoft Access Database",
            ".accdb" or ".accde"                                   => "Microsoft Access 2007 Database",
            ".ols"                                                 => "Microsoft Office List Shortcut",
            ".udl"                                                 => "Microsoft Data Link",
            ".dsn"                                                 => "ODBC File DSN",
            ".xls" or ".xlsx" or ".xlsm" or ".xlsb"                => "Excel File",
            ".atom" or ".atomsvc"                                  => "Data Feed ATOM File",
            ".asp" or ".htm" or ".mht" or ".mhtml" or ".html"      => "Web Page",
            ".csv" or ".asc" or ".txt" or ".prn" or ".tab"         => "Text File",
            ".iqy"                                                 => "Web Query",
            ".dqy" or ".rqy"                                       => "Database Query",
            ".oqy"                                                 => "OLAP Query",
            ".cub"                                                 => "Cube File",
            ".xml"                                                 => "XML File",
            ".xsd"                                                 => "XML Schema File",
            ".odt"                                                 => "OpenDocument Text File",
            _                                                      => null
        };
    }

    private string? GetConnectionTypeFromSourceType(ExternalConnection i)
    {
        // Arms are checked top to bottom. For an OLE DB source, a web-based-list command type wins
        // over an ODC file, and an ODC file wins over the plain "OLE DB Query" label; unlisted
        // source types give null.
        return i.SourceType switch
        {
            // Listing of source types from Excel Connection Properties Dialog: Used Source Type
            ConnectionDataSourceType.OLEDBBasedSource when i.CommandType == OLEDBCommandType.WebBasedList     => "SharePoint List",
            ConnectionDataSourceType.OLEDBBasedSource when !string.IsNullOrEmpty(i.OdcFile)                   => "Office Data Connection",
            ConnectionDataSourceType.OLEDBBasedSource                                                         => "OLE DB Query",
            ConnectionDataSourceType.ODBCBasedSource                                                          => "Database Query",
            ConnectionDataSourceType.ADORecordSet                                                             => "ADO Recordset",
            _                                                                                                 => null,
        };
    }

    /// <summary>
    /// Returns null unless the connection string contains '='. The keys are checked in the order
    /// list provider, Provider, Driver, DSN, and the first match decides the shape.
    /// DbConnectionStringBuilder matches keys case-insensitively and throws on a string it cannot
    /// parse, and GetObjects then tags that error.
    /// </summary>
    private ExternalSource? GetExternalDatabaseFromConnectionString(DBConnection i)
    {
        if (i.ConnectionString?.Contains('=') == true)
        {
            var items = new DbConnectionStringBuilder {ConnectionString = i.ConnectionString};

            // SharePoint list
            if (items.ContainsKey("Provider") && items["Provider"].ToString() == "Microsoft.Office.List.OLEDB.2.0")
            {
                var  databaseType = "SharePoint List";
                // The server and list name are pulled from the LISTWEB and LISTNAME elements of
                // the command text, each null when its pattern does not match. The greedy group
                // runs to the last closing tag if an element repeats.
                var  server       = Utility.RegexHelper.IsMatch(i.Command,  @"<LISTWEB>(.*)</LISTWEB>", out var webMatch)   ? webMatch.Groups[1].Value : null;
                var  database     = Utility.RegexHelper.IsMatch(i.Command, @"<LISTNAME>(.*)</LISTNAME>", out var nameMatch) ? nameMatch.Groups[1].Value : null;
                return new ExternalDatabase(databaseType, server, database);
            }

            // Provider + Server + Catalog
            if (items.ContainsKey("Provider"))
            {
                var databaseType = items.GetValueOrDefault("Provider")?.ToString();
                var server   = items.GetValueOrDefault("Data Source")?.ToString();
                var database = items.GetValueOrDefault("Initial Catalog")?.ToString();

                // Only the segment before the first dot is mapped, so "MSOLAP.8" becomes "Analysis
                // Services" and "SQLOLEDB.1" becomes "SQL Server". Any other provider keeps its
                // full original string, and a null provider stays null.
                databaseType = (databaseType?.Split('.').FirstOrDefault()) switch
                               {
                                   "MSDAORA"     => "Oracle",
                                   "MSOLAP"      => "Analysis Services",
                                   "MSOLEDBSQL"  => "SQL Server",
                                   "SQLOLEDB"    => "SQL Server",
                                   _          => databaseType ?? null,
                               };

                return new ExternalDatabase(databaseType, server, database);
            }

            // Driver + Server + Database
            if (items.ContainsKey("Driver"))
            {
                // Braces around the driver name are stripped, so "{SQL Server}" is reported as
                // "SQL Server"; the server and database come from the Server and Database keys,
                // not from Data Source and Initial Catalog.
                var databaseType =
                    items.GetValueOrDefault("Driver")?.ToString()?.TrimStart('{').TrimEnd('}');
                var server   = items.GetValueOrDefault("Server")?.ToString();
                var database = items.GetValueOrDefault("Database")?.ToString();

                return new ExternalDatabase(databaseType, server, database);
            }

            // DSN + Database
            if (items.ContainsKey("DSN"))
            {
                // For a DSN-only string, the DSN name is reported in the server slot.
                var databaseType = "ODBC Data Source";
                var server   = items.GetValueOrDefault("DSN")?.ToString();
                var database = items.GetValueOrDefault("Database")?.ToString();

                return new ExternalDatabase(databaseType, server, database);
            }
        }

        // Not found
        return null;
    }

    /// <summary>
    /// Maps the credential mode to a short label; unlisted values give null.
    /// </summary>
    private string? GetAuthenticationMethod(ExternalConnection i)
    {
        return i.CredentialsMethodType switch
        {
            CredentialsMethodType.Integrated        => "Integrated",
            CredentialsMethodType.None              => "None",
            CredentialsMethodType.PromptCredentials => "Prompt",
            CredentialsMethodType.Stored            => "Stored",
            _                                       => null,
        };
    }

    /// <summary>
    /// Gives an explanatory sentence for each credential mode; prompted credentials and unlisted
    /// values give null.
    /// </summary>
    private string? GetAuthenticationInfo(ExternalConnection i)
    {
        return i.CredentialsMethodType switch
        {
            CredentialsMethodType.Integrated => "Use the credentials for the authenticated user to log on to the data source.",
            CredentialsMethodType.None       => "Use the credentials stored for Excel Services in the Secure Store Service or the account information stored in the connection string to log on to the data source.",
            CredentialsMethodType.PromptCredentials => null,
            CredentialsMethodType.Stored     => "Use the credentials stored for the user in the Secure Store Service (SSS) to log on to the data source.",
            _                                     => null,
        };
    }

    /// <summary>
    /// Translates the command type to a label; unlisted values give null.
    /// </summary>
    private string? GetCommandType(ExternalConnection i)
    {
        return i.CommandType switch
        {
            OLEDBCommandType.None               => "None",
            OLEDBCommandType.Cube               => "Cube",
            OLEDBCommandType.SqlStatement       => "SQL",
            OLEDBCommandType.TableName          => "Table",
            OLEDBCommandType.DefaultInformation => "Default",
            OLEDBCommandType.WebBasedList       => "Web Based List",
            OLEDBCommandType.TableCollection    => "Table Collection",
            _                                   => null,
        };
    }

    #endregion
}
