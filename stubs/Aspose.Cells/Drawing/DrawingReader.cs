// Replacement for Aspose.Cells (a commercial library that cannot be had here): the objects of a sheet's drawing
// part (pictures, charts, shapes) with their cell anchors, read from the xlsx package.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using NPOI.SS.UserModel;

namespace Aspose.Cells.Drawing
{
    /// <summary>One object anchored in a drawing part.</summary>
    internal sealed class DrawingItem
    {
        internal XElement Element;
        internal DrawingsPart Part;
        internal string Name;
        internal int Id;
        internal int UpperLeftRow, UpperLeftColumn, LowerRightRow, LowerRightColumn;
        internal long WidthEmu, HeightEmu;
    }

    internal static class DrawingReader
    {
        internal const double EmuPerPixel = 9525;
        internal const double EmuPerCentimeter = 360000;

        /// <summary>All objects of the sheet's drawing, groups flattened (a grouped object keeps the group's anchor).</summary>
        internal static List<DrawingItem> Read(Worksheet worksheet)
        {
            var result = new List<DrawingItem>();
            var part = worksheet.SheetPackagePart;
            var drawings = part switch
            {
                WorksheetPart w => w.DrawingsPart,
                ChartsheetPart c => c.DrawingsPart,
                _ => null,
            };
            if (drawings == null)
            {
                return result;
            }
            var root = PartXml.Load(drawings).Root;
            foreach (var anchor in root.Elements())
            {
                var (r1, c1, r2, c2, cx, cy) = Anchor(worksheet.Npoi, anchor);
                foreach (var element in anchor.Elements().Where(e => e.Name.Namespace == PartXml.Xdr || e.Name.LocalName == "AlternateContent"))
                {
                    foreach (var item in Flatten(element))
                    {
                        var props = item.Descendants(PartXml.Xdr + "cNvPr").FirstOrDefault();
                        var ext = item.Element(PartXml.Xdr + "spPr")?.Element(PartXml.A + "xfrm")?.Element(PartXml.A + "ext")
                            ?? item.Element(PartXml.Xdr + "xfrm")?.Element(PartXml.A + "ext");
                        result.Add(new DrawingItem
                        {
                            Element = item,
                            Part = drawings,
                            Name = props.Attr("name"),
                            Id = props.Int("id"),
                            UpperLeftRow = r1,
                            UpperLeftColumn = c1,
                            LowerRightRow = r2,
                            LowerRightColumn = c2,
                            WidthEmu = ext.Long("cx") > 0 ? ext.Long("cx") : cx,
                            HeightEmu = ext.Long("cy") > 0 ? ext.Long("cy") : cy,
                        });
                    }
                }
            }
            return result;
        }

        private static IEnumerable<XElement> Flatten(XElement element)
        {
            if (element.Name.LocalName == "AlternateContent")
            {
                // mc:Choice holds the newer markup (e.g. chartex); mc:Fallback the older one.
                var choice = element.Elements().FirstOrDefault(e => e.Name.LocalName == "Choice");
                foreach (var child in choice?.Elements() ?? Enumerable.Empty<XElement>())
                {
                    foreach (var item in Flatten(child))
                    {
                        yield return item;
                    }
                }
            }
            else if (element.Name == PartXml.Xdr + "grpSp")
            {
                foreach (var child in element.Elements().Where(e => e.Name.LocalName is "sp" or "pic" or "graphicFrame" or "grpSp" or "cxnSp" or "AlternateContent"))
                {
                    foreach (var item in Flatten(child))
                    {
                        yield return item;
                    }
                }
            }
            else if (element.Name.LocalName is "sp" or "pic" or "graphicFrame" or "cxnSp")
            {
                yield return element;
            }
        }

        /// <summary>The cells under the anchor's corners and the anchor's size in EMU.</summary>
        private static (int, int, int, int, long, long) Anchor(ISheet sheet, XElement anchor)
        {
            var from = anchor.Element(PartXml.Xdr + "from");
            var to = anchor.Element(PartXml.Xdr + "to");
            var ext = anchor.Element(PartXml.Xdr + "ext");
            var pos = anchor.Element(PartXml.Xdr + "pos");
            if (from != null && to != null)
            {
                var r1 = (int)from.ChildLong(PartXml.Xdr + "row");
                var c1 = (int)from.ChildLong(PartXml.Xdr + "col");
                var r2 = (int)to.ChildLong(PartXml.Xdr + "row");
                var c2 = (int)to.ChildLong(PartXml.Xdr + "col");
                var width = Span(c1, from.ChildLong(PartXml.Xdr + "colOff"), c2, to.ChildLong(PartXml.Xdr + "colOff"), c => ColumnEmu(sheet, c));
                var height = Span(r1, from.ChildLong(PartXml.Xdr + "rowOff"), r2, to.ChildLong(PartXml.Xdr + "rowOff"), r => RowEmu(sheet, r));
                return (r1, c1, r2, c2, width, height);
            }
            long cx = ext.Long("cx"), cy = ext.Long("cy");
            if (from != null)
            {
                var r1 = (int)from.ChildLong(PartXml.Xdr + "row");
                var c1 = (int)from.ChildLong(PartXml.Xdr + "col");
                var c2 = End(c1, from.ChildLong(PartXml.Xdr + "colOff") + cx, c => ColumnEmu(sheet, c));
                var r2 = End(r1, from.ChildLong(PartXml.Xdr + "rowOff") + cy, r => RowEmu(sheet, r));
                return (r1, c1, r2, c2, cx, cy);
            }
            var x = pos.Long("x");
            var y = pos.Long("y");
            var startColumn = End(0, x, c => ColumnEmu(sheet, c));
            var startRow = End(0, y, r => RowEmu(sheet, r));
            return (startRow, startColumn, End(0, y + cy, r => RowEmu(sheet, r)), End(0, x + cx, c => ColumnEmu(sheet, c)), cx, cy);
        }

        private static long Span(int start, long startOffset, int end, long endOffset, Func<int, long> size)
        {
            long total = 0;
            for (var i = start; i < end; i++)
            {
                total += size(i);
            }
            return Math.Max(0, total - startOffset + endOffset);
        }

        /// <summary>The index of the row/column in which a point lies that is <paramref name="offset"/> EMU past the start of <paramref name="start"/>.</summary>
        private static int End(int start, long offset, Func<int, long> size)
        {
            var index = start;
            while (index < 1_048_575)
            {
                var s = size(index);
                if (offset < s || s <= 0)
                {
                    break;
                }
                offset -= s;
                index++;
            }
            return index;
        }

        /// <summary>The cell in which a point lies that is the given EMU right of and below the start cell's corner, and its offsets.</summary>
        internal static (int Row, int Column, long RowOffset, long ColumnOffset) Locate(ISheet sheet, int row, int column, long widthEmu, long heightEmu)
        {
            var endColumn = End(column, widthEmu, c => ColumnEmu(sheet, c));
            var endRow = End(row, heightEmu, r => RowEmu(sheet, r));
            long columnOffset = widthEmu, rowOffset = heightEmu;
            for (var c = column; c < endColumn; c++)
            {
                columnOffset -= ColumnEmu(sheet, c);
            }
            for (var r = row; r < endRow; r++)
            {
                rowOffset -= RowEmu(sheet, r);
            }
            return (endRow, endColumn, rowOffset, columnOffset);
        }

        internal static long ColumnEmu(ISheet sheet, int column) => (long)(sheet.GetColumnWidthInPixels(column) * EmuPerPixel);

        internal static long RowEmu(ISheet sheet, int row)
        {
            var points = sheet.GetRow(row)?.HeightInPoints ?? sheet.DefaultRowHeightInPoints;
            return (long)(points * 12700);
        }
    }
}
