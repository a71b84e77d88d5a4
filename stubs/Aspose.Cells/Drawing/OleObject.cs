// Replacement for Aspose.Cells (a commercial library that cannot be had here): embedded OLE objects of a sheet, read
// from the worksheet's oleObjects list of an xlsx-family file or from the drawing records of an .xls file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using NPOI.HSSF.UserModel;

namespace Aspose.Cells.Drawing
{
    public class OleObject : Shape
    {
        internal OleObject(Worksheet worksheet) : base(worksheet)
        {
        }

        internal OleObject(Worksheet worksheet, DrawingItem item) : base(worksheet, item)
        {
        }

        internal OleObject(Worksheet worksheet, string name, NPOI.SS.UserModel.IClientAnchor anchor) : base(worksheet, name, anchor)
        {
        }

        /// <summary>The embedded data (null for a linked object).</summary>
        public byte[] ObjectData { get; set; }
    }

    public class OleObjectCollection : ObjectCollection<OleObject>
    {
        internal OleObjectCollection(Worksheet worksheet) : base(() => Read(worksheet))
        {
        }

        private static IEnumerable<OleObject> Read(Worksheet worksheet)
        {
            if (worksheet.Npoi is HSSFSheet hssfSheet)
            {
                return ReadHssf(worksheet, hssfSheet);
            }
            if (worksheet.SheetPackagePart is not WorksheetPart part)
            {
                return Enumerable.Empty<OleObject>();
            }
            var drawingItems = DrawingReader.Read(worksheet);
            var result = new List<OleObject>();
            var list = PartXml.Load(part).Root.Element(PartXml.Main + "oleObjects");
            // An object written twice (mc:Choice and mc:Fallback) counts once: the first one with its shape id.
            foreach (var element in list?.Descendants(PartXml.Main + "oleObject").GroupBy(e => e.Attr("shapeId")).Select(g => g.First())
                ?? Enumerable.Empty<XElement>())
            {
                var shapeId = element.Int("shapeId");
                var shape = drawingItems.FirstOrDefault(d => d.Id == shapeId && d.Element.Name.LocalName == "sp");
                var ole = shape != null ? new OleObject(worksheet, shape) : new OleObject(worksheet);
                ole.Name ??= "Object " + (result.Count + 1);
                var anchor = element.Element(PartXml.Main + "objectPr")?.Element(PartXml.Main + "anchor");
                if (shape == null && anchor != null)
                {
                    var from = anchor.Element(PartXml.Xdr + "from") ?? anchor.Element(PartXml.Main + "from");
                    var to = anchor.Element(PartXml.Xdr + "to") ?? anchor.Element(PartXml.Main + "to");
                    ole.UpperLeftRow = (int)from.ChildLong(PartXml.Xdr + "row");
                    ole.UpperLeftColumn = (int)from.ChildLong(PartXml.Xdr + "col");
                    ole.LowerRightRow = (int)to.ChildLong(PartXml.Xdr + "row");
                    ole.LowerRightColumn = (int)to.ChildLong(PartXml.Xdr + "col");
                }
                var embedded = PartXml.Related(part, element.Attr(PartXml.Rel + "id"));
                if (embedded != null)
                {
                    using var stream = embedded.GetStream(FileMode.Open, FileAccess.Read);
                    using var memory = new MemoryStream();
                    stream.CopyTo(memory);
                    ole.ObjectData = memory.ToArray();
                }
                result.Add(ole);
            }
            return result;
        }

        private static IEnumerable<OleObject> ReadHssf(Worksheet worksheet, HSSFSheet sheet)
        {
            foreach (var (shape, name) in PictureCollection.HssfShapes<HSSFObjectData>(sheet, "Object "))
            {
                byte[] data;
                try
                {
                    data = shape.GetObjectData();
                }
                catch (Exception)
                {
                    data = null;
                }
                yield return new OleObject(worksheet, name, shape.ClientAnchor) { ObjectData = data };
            }
        }
    }
}
