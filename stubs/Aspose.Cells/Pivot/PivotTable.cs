// Replacement for Aspose.Cells (a commercial library that cannot be had here): the pivot tables of a worksheet, read
// from the pivot table parts of an xlsx-family file and their pivot cache definitions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Aspose.Cells.Drawing;
using Aspose.Cells.ExternalConnections;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Cells.Pivot
{
    public class PivotField
    {
        internal PivotField(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        /// <summary>The name of the source field.</summary>
        public string Name { get; set; }

        /// <summary>The caption shown in the pivot table (e.g. "Sum of Sales" for a data field).</summary>
        public string DisplayName { get; set; }
    }

    public class PivotFieldCollection : ObjectCollection<PivotField>
    {
        internal PivotFieldCollection(IEnumerable<PivotField> fields) : base(() => fields)
        {
        }
    }

    public class PivotTable
    {
        private readonly Workbook _workbook;
        private readonly int _connectionId;
        private readonly string[] _source;

        internal PivotTable(Worksheet worksheet, PivotTablePart part)
        {
            _workbook = worksheet.Workbook;
            var definition = PartXml.Load(part).Root;
            Name = definition.Attr("name");
            var location = definition.Element(PartXml.Main + "location");
            TableRange1 = AreaParser.Parse(location.Attr("ref") ?? "A1");

            var cachePart = part.PivotTableCacheDefinitionPart;
            var cache = cachePart != null ? PartXml.Load(cachePart).Root : new XElement("none");
            RefreshedByWho = cache.Attr("refreshedBy");
            RefreshDate = double.TryParse(cache.Attr("refreshedDate"), NumberStyles.Float, CultureInfo.InvariantCulture, out var serial)
                ? DateTime.FromOADate(serial) : DateTime.MinValue;
            var cacheFields = cache.Element(PartXml.Main + "cacheFields")?.Elements(PartXml.Main + "cacheField").Select(f => f.Attr("name")).ToList()
                ?? new List<string>();
            var pivotFields = definition.Element(PartXml.Main + "pivotFields")?.Elements(PartXml.Main + "pivotField").ToList()
                ?? new List<XElement>();

            PivotField Field(int index) => index >= 0 && index < cacheFields.Count
                ? new PivotField(cacheFields[index], index < pivotFields.Count ? pivotFields[index].Attr("name") ?? cacheFields[index] : cacheFields[index])
                : null;

            IEnumerable<PivotField> Fields(string list, string item, string attribute) =>
                definition.Element(PartXml.Main + list)?.Elements(PartXml.Main + item)
                    .Select(e => Field(e.Int(attribute, -1))).Where(f => f != null).ToList()
                ?? new List<PivotField>();

            RowFields = new PivotFieldCollection(Fields("rowFields", "field", "x"));
            ColumnFields = new PivotFieldCollection(Fields("colFields", "field", "x"));
            PageFields = new PivotFieldCollection(Fields("pageFields", "pageField", "fld"));
            DataFields = new PivotFieldCollection(definition.Element(PartXml.Main + "dataFields")?.Elements(PartXml.Main + "dataField")
                .Select(e => new PivotField(Field(e.Int("fld", -1))?.Name, e.Attr("name") ?? Field(e.Int("fld", -1))?.Name)).ToList()
                ?? new List<PivotField>());

            var cacheSource = cache.Element(PartXml.Main + "cacheSource");
            _connectionId = cacheSource.Int("connectionId", -1);
            _source = Source(cachePart, cacheSource);
        }

        public string Name { get; set; }

        /// <summary>The cells of the pivot table body (without the page fields above it).</summary>
        public CellArea TableRange1 { get; }

        /// <summary>The source ranges when the source is a range or name; null for a connection or the data model.</summary>
        public string[] DataSource => _source;

        public DateTime RefreshDate { get; }

        public string RefreshedByWho { get; }

        public PivotFieldCollection RowFields { get; }

        public PivotFieldCollection ColumnFields { get; }

        public PivotFieldCollection PageFields { get; }

        public PivotFieldCollection DataFields { get; }

        /// <summary>The source texts without '=', e.g. "Sheet1!$A$1:$D$20" or "[Book.xlsx]Sheet1!$A$1:$D$20".</summary>
        public string[] GetSource(bool isOriginal) => _source;

        /// <summary>The connections the pivot cache reads from, or null when it reads cells.</summary>
        public ExternalConnection[] GetSourceDataConnections()
        {
            var connection = _connectionId >= 0 ? _workbook.DataConnections.ById(_connectionId) : null;
            return connection == null ? null : new[] { connection };
        }

        private static string[] Source(PivotTableCacheDefinitionPart cachePart, XElement cacheSource)
        {
            switch (cacheSource.Attr("type"))
            {
                case "worksheet":
                    var worksheetSource = cacheSource.Element(PartXml.Main + "worksheetSource");
                    if (worksheetSource == null)
                    {
                        return null;
                    }
                    var file = PartXml.ExternalTarget(cachePart, worksheetSource.Attr(PartXml.Rel + "id"));
                    var prefix = file != null ? "[" + System.IO.Path.GetFileName(Uri.UnescapeDataString(file.Replace('\\', '/'))) + "]" : "";
                    var name = worksheetSource.Attr("name");
                    if (name != null)
                    {
                        return new[] { prefix.Length > 0 ? prefix + name : name };
                    }
                    return new[] { Reference(prefix, worksheetSource.Attr("sheet"), worksheetSource.Attr("ref")) };
                case "consolidation":
                    return cacheSource.Descendants(PartXml.Main + "rangeSet")
                        .Select(r => Reference("", r.Attr("sheet"), r.Attr("ref"))).ToArray();
                default:
                    return null;
            }
        }

        private static string Reference(string filePrefix, string sheet, string reference)
        {
            var area = AreaParser.Parse(reference ?? "A1");
            var text = "$" + CellsHelper.ColumnIndexToName(area.StartColumn) + "$" + (area.StartRow + 1);
            if (area.EndRow != area.StartRow || area.EndColumn != area.StartColumn)
            {
                text += ":$" + CellsHelper.ColumnIndexToName(area.EndColumn) + "$" + (area.EndRow + 1);
            }
            if (string.IsNullOrEmpty(sheet))
            {
                return filePrefix + text;
            }
            return AreaParser.QuoteSheetName(filePrefix + sheet) + "!" + text;
        }
    }

    public class PivotTableCollection : ObjectCollection<PivotTable>
    {
        internal PivotTableCollection(Worksheet worksheet) : base(() => Read(worksheet))
        {
        }

        /// <summary>The pivot table that covers the cell, or null.</summary>
        public PivotTable this[int row, int column] => Items.FirstOrDefault(p => p.TableRange1.Contains(row, column));

        private static IEnumerable<PivotTable> Read(Worksheet worksheet)
        {
            if (worksheet.SheetPackagePart is not WorksheetPart part)
            {
                return Enumerable.Empty<PivotTable>();
            }
            return part.PivotTableParts.Select(p => new PivotTable(worksheet, p)).ToList();
        }
    }
}
