// Replacement for Aspose.Cells (a commercial library that cannot be had here): the data connections of a workbook,
// read from the connection part (xl/connections.xml) of an xlsx-family file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aspose.Cells.Drawing;
using Aspose.Cells.QueryTables;

namespace Aspose.Cells.ExternalConnections
{
    public class ExternalConnection
    {
        private readonly Workbook _workbook;
        private PowerQueryFormula _powerQueryFormula;
        private bool _powerQueryFormulaRead;

        internal ExternalConnection(Workbook workbook, XElement element)
        {
            _workbook = workbook;
            Id = element.Int("id");
            Name = element.Attr("name");
            ConnectionDescription = element.Attr("description");
            SourceType = (ConnectionDataSourceType)element.Int("type");
            BackgroundRefresh = element.Bool("background");
            RefreshInternal = element.Int("interval");
            RefreshOnLoad = element.Bool("refreshOnLoad");
            OdcFile = element.Attr("odcFile");
            SourceFile = element.Attr("sourceFile") ?? element.Element(PartXml.Main + "textPr").Attr("sourceFile");
            CredentialsMethodType = element.Attr("credentials") switch
            {
                "none" => CredentialsMethodType.None,
                "stored" => CredentialsMethodType.Stored,
                "prompt" => CredentialsMethodType.PromptCredentials,
                _ => CredentialsMethodType.Integrated,
            };
            var database = element.Element(PartXml.Main + "dbPr");
            ConnectionText = database.Attr("connection");
            Command = database.Attr("command");
            CommandType = (OLEDBCommandType)database.Int("commandType");
        }

        /// <summary>The connection's id, by which tables, query tables and pivot caches refer to it.</summary>
        internal int Id { get; }

        /// <summary>The connection string as stored (dbPr "connection").</summary>
        internal string ConnectionText { get; }

        public string Name { get; set; }

        public string ConnectionDescription { get; set; }

        public bool BackgroundRefresh { get; set; }

        /// <summary>Minutes between automatic refreshes (0 = none).</summary>
        public int RefreshInternal { get; set; }

        public bool RefreshOnLoad { get; set; }

        public string SourceFile { get; set; }

        public string OdcFile { get; set; }

        public ConnectionDataSourceType SourceType { get; set; }

        public OLEDBCommandType CommandType { get; set; }

        public string Command { get; set; }

        public CredentialsMethodType CredentialsMethodType { get; set; }

        /// <summary>The Power Query query this connection loads (a Mashup OLE DB connection's Location), else null.</summary>
        public PowerQueryFormula PowerQueryFormula
        {
            get
            {
                if (!_powerQueryFormulaRead)
                {
                    _powerQueryFormulaRead = true;
                    if (ConnectionText != null && ConnectionText.Contains("Microsoft.Mashup.OleDb", StringComparison.OrdinalIgnoreCase))
                    {
                        var location = ConnectionStringValue(ConnectionText, "Location");
                        _powerQueryFormula = _workbook.DataMashup?.PowerQueryFormulas.FirstOrDefault(f => f.Name == location);
                    }
                }
                return _powerQueryFormula;
            }
        }

        /// <summary>The value of a key of a "key=value;..." connection string (quotes removed), or null.</summary>
        internal static string ConnectionStringValue(string connectionString, string key)
        {
            foreach (var part in connectionString.Split(';'))
            {
                var index = part.IndexOf('=');
                if (index > 0 && part.Substring(0, index).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    return part.Substring(index + 1).Trim().Trim('"');
                }
            }
            return null;
        }

        internal static ExternalConnection Create(Workbook workbook, XElement element)
        {
            var type = element.Int("type");
            if (type >= 100)
            {
                return new DataModelConnection(workbook, element);
            }
            return type switch
            {
                1 or 5 => new DBConnection(workbook, element),
                4 => new WebQueryConnection(workbook, element),
                _ => new ExternalConnection(workbook, element),
            };
        }
    }

    /// <summary>An ODBC or OLE DB connection.</summary>
    public class DBConnection : ExternalConnection
    {
        internal DBConnection(Workbook workbook, XElement element) : base(workbook, element)
        {
            ConnectionString = ConnectionText;
        }

        public string ConnectionString { get; set; }
    }

    /// <summary>A web query (also an XML import from a file URL).</summary>
    public class WebQueryConnection : ExternalConnection
    {
        internal WebQueryConnection(Workbook workbook, XElement element) : base(workbook, element)
        {
            Url = element.Element(PartXml.Main + "webPr").Attr("url");
        }

        public string Url { get; set; }
    }

    /// <summary>A connection of the workbook's data model (Excel 2013 and later, type 100 and up).</summary>
    public class DataModelConnection : ExternalConnection
    {
        internal DataModelConnection(Workbook workbook, XElement element) : base(workbook, element)
        {
            var model = element.Descendants(PartXml.X15 + "connection").FirstOrDefault();
            Command ??= model?.Descendants(PartXml.X15 + "dbCommand").FirstOrDefault().Attr("text")
                ?? model?.Descendants(PartXml.X15 + "rangePr").FirstOrDefault().Attr("sourceName")
                ?? model?.Descendants(PartXml.X15 + "dbTable").FirstOrDefault().Attr("name");
        }
    }

    public class ExternalConnectionCollection : ObjectCollection<ExternalConnection>
    {
        internal ExternalConnectionCollection(Workbook workbook) : base(() => Read(workbook))
        {
        }

        /// <summary>The connection with the name (null when there is none).</summary>
        public ExternalConnection this[string connectionName] => Items.FirstOrDefault(c => c.Name == connectionName);

        internal ExternalConnection ById(int id) => Items.FirstOrDefault(c => c.Id == id);

        private static IEnumerable<ExternalConnection> Read(Workbook workbook)
        {
            var part = workbook.OpenXml()?.WorkbookPart?.ConnectionsPart;
            if (part == null)
            {
                return Enumerable.Empty<ExternalConnection>();
            }
            return PartXml.Load(part).Root.Elements(PartXml.Main + "connection")
                .Select(e => ExternalConnection.Create(workbook, e))
                .ToList();
        }
    }
}
