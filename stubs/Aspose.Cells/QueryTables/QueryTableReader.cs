// Replacement for Aspose.Cells (a commercial library that cannot be had here): reading the query tables of a sheet
// (xl/queryTables parts, related to the sheet or to one of its tables) and the XML maps of a workbook
// (xl/xmlMaps.xml) from an xlsx-family file.
using System.Linq;
using System.Xml.Linq;
using Aspose.Cells.Drawing;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Cells.QueryTables
{
    internal static class QueryTableReader
    {
        /// <summary>The query tables of the sheet: those of the sheet itself, then those behind its tables.</summary>
        internal static QueryTableCollection Read(Worksheet worksheet)
        {
            var result = new QueryTableCollection();
            if (worksheet.SheetPackagePart is not WorksheetPart part)
            {
                return result;
            }
            foreach (var queryPart in part.QueryTableParts)
            {
                var name = PartXml.Load(queryPart).Root.Attr("name");
                result.Items.Add(FromPart(worksheet, queryPart, DefinedRange(worksheet, name)));
            }
            foreach (var table in worksheet.ListObjects)
            {
                if (table.QueryTable is { } queryTable)
                {
                    result.Items.Add(queryTable);
                }
            }
            return result;
        }

        internal static QueryTable FromPart(Worksheet worksheet, QueryTablePart part, Range resultRange)
        {
            var root = PartXml.Load(part).Root;
            return new QueryTable
            {
                Name = root.Attr("name"),
                ExternalConnection = worksheet.Workbook.DataConnections.ById(root.Int("connectionId", -1)),
                ResultRange = resultRange,
            };
        }

        /// <summary>The range of the sheet-scoped defined name that Excel keeps for a query table, or null.</summary>
        private static Range DefinedRange(Worksheet worksheet, string name)
        {
            var workbookPart = worksheet.Workbook.OpenXml()?.WorkbookPart;
            if (workbookPart == null || name == null)
            {
                return null;
            }
            var index = worksheet.Index.ToString();
            var definedName = PartXml.Load(workbookPart).Root.Element(PartXml.Main + "definedNames")?
                .Elements(PartXml.Main + "definedName")
                .FirstOrDefault(d => d.Attr("name") == name && d.Attr("localSheetId") == index);
            return definedName == null ? null : AreaParser.Resolve(worksheet.Workbook, definedName.Value, worksheet);
        }

        /// <summary>The XML map with the id; its data binding's URL is that of the connection it names, or its file.</summary>
        internal static XmlMap XmlMap(Workbook workbook, int mapId)
        {
            var part = workbook.OpenXml()?.WorkbookPart?.CustomXmlMappingsPart;
            if (part == null)
            {
                return null;
            }
            var map = PartXml.Load(part).Root.Elements().FirstOrDefault(e => e.Name.LocalName == "Map" && e.Int("ID", -1) == mapId);
            if (map == null)
            {
                return null;
            }
            var binding = map.Elements().FirstOrDefault(e => e.Name.LocalName == "DataBinding");
            string url = null;
            if (binding != null)
            {
                var connection = workbook.DataConnections.ById(binding.Int("ConnectionID", -1));
                url = (connection as ExternalConnections.WebQueryConnection)?.Url ?? binding.Attr("FileBindingName") ?? binding.Attr("DataBindingName");
            }
            return new XmlMap { Name = map.Attr("Name"), DataBinding = new XmlDataBinding { Url = url } };
        }
    }
}
