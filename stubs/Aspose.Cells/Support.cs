// Replacement for Aspose.Cells (a commercial library that cannot be had here): small helpers over NPOI: formula
// results as values, rich-text runs, in-cell pictures and BIFF records NPOI leaves unparsed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;
using NPOI.SS.Formula.Eval;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    internal static class EvalConverter
    {
        /// <summary>An evaluated formula result as a plain value (double, string, bool, error literal or null).</summary>
        internal static object ToValue(ValueEval eval) => eval switch
        {
            NumberEval n => n.NumberValue,
            StringEval s => s.StringValue,
            BoolEval b => b.BooleanValue,
            ErrorEval e => e.ErrorString,
            RefEval r => ToValue(r.GetInnerValueEval(r.FirstSheetIndex)),
            AreaEval a => ToValue(a.GetRelativeValue(0, 0)),
            _ => null,
        };
    }

    /// <summary>The rich-text runs of one cell, applied to the cell's text when the workbook is written.</summary>
    internal class RichTextRuns : List<FontSetting>
    {
        private readonly Cell _cell;

        private RichTextRuns(Cell cell)
        {
            _cell = cell;
        }

        internal static RichTextRuns For(Cell cell)
        {
            var key = (cell.Worksheet.Npoi, cell.Row, cell.Column);
            var all = cell.Worksheet.Workbook.RichTextRuns;
            if (!all.TryGetValue(key, out var runs))
            {
                runs = new RichTextRuns(cell);
                all[key] = runs;
            }
            return runs;
        }

        internal void Apply()
        {
            var cell = _cell.Npoi;
            if (cell == null || cell.CellType != CellType.String)
            {
                return;
            }
            var text = cell.StringCellValue;
            var workbook = _cell.Worksheet.Workbook;
            IRichTextString rich = workbook.Npoi.GetCreationHelper().CreateRichTextString(text);
            var baseFont = cell.CellStyle.GetFont(workbook.Npoi);
            foreach (var run in this)
            {
                var start = Math.Max(0, Math.Min(run.StartIndex, text.Length));
                var end = Math.Max(start, Math.Min(run.StartIndex + run.Length, text.Length));
                if (end <= start)
                {
                    continue;
                }
                var font = new Font();
                StyleConverter.ReadFont(workbook, baseFont, font);
                // Only a run's bold flag and colour reach the written text in this stub. Italic,
                // size, underline and any other font setting on the run are dropped, and each run
                // otherwise keeps the cell's own font. Aspose.Cells instead carries the run's
                // whole font into the cell's character formatting.
                if (run.Font.IsBold)
                {
                    font.IsBold = true;
                }
                if (run.Font.HasColor)
                {
                    font.Color = run.Font.Color;
                }
                if (!run.TextOptions.Color.IsEmpty)
                {
                    font.Color = run.TextOptions.Color;
                }
                rich.ApplyFont(start, end, StyleConverter.WriteFont(workbook, font));
            }
            cell.SetCellValue(rich);
        }
    }

    /// <summary>Pictures placed in cells (xlsx rich values: cell vm → rich value → image relationship).</summary>
    internal static class EmbeddedImages
    {
        internal static byte[] Get(Workbook workbook, uint valueMetadataIndex)
        {
            try
            {
                var doc = workbook.OpenXml();
                var wbPart = doc?.WorkbookPart;
                if (wbPart == null)
                {
                    return null;
                }
                var parts = wbPart.Parts.Select(p => p.OpenXmlPart).ToList();
                XDocument Load(string suffix)
                {
                    var part = parts.FirstOrDefault(p => p.Uri.OriginalString.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
                    if (part == null)
                    {
                        return null;
                    }
                    using var stream = part.GetStream();
                    return XDocument.Load(stream);
                }
                // metadata.xml: valueMetadata bk[vm-1] → rc v → futureMetadata XLRICHVALUE bk → rvb i (rich value index)
                var metadata = Load("/metadata.xml");
                var richValues = Load("/rdrichvalue.xml");
                var relsPart = parts.FirstOrDefault(p => p.Uri.OriginalString.EndsWith("/richValueRel.xml", StringComparison.OrdinalIgnoreCase));
                if (metadata == null || richValues == null || relsPart == null)
                {
                    return null;
                }
                var ns = metadata.Root.Name.Namespace;
                var vmBlock = metadata.Root.Element(ns + "valueMetadata")?.Elements(ns + "bk").ElementAtOrDefault((int)valueMetadataIndex - 1);
                var v = int.Parse(vmBlock?.Element(ns + "rc")?.Attribute("v")?.Value ?? "-1");
                var future = metadata.Root.Elements(ns + "futureMetadata").FirstOrDefault(f => (string)f.Attribute("name") == "XLRICHVALUE");
                var rvb = future?.Elements(ns + "bk").ElementAtOrDefault(v)?.Descendants().FirstOrDefault(e => e.Name.LocalName == "rvb");
                var richIndex = int.Parse(rvb?.Attribute("i")?.Value ?? "-1");
                var rv = richValues.Root.Elements().Where(e => e.Name.LocalName == "rv").ElementAtOrDefault(richIndex);
                var relIndex = int.Parse(rv?.Elements().FirstOrDefault()?.Value ?? "-1");
                XDocument rels;
                using (var stream = relsPart.GetStream())
                {
                    rels = XDocument.Load(stream);
                }
                var rel = rels.Root.Elements().ElementAtOrDefault(relIndex);
                var id = rel?.Attributes().FirstOrDefault(a => a.Name.LocalName == "id")?.Value;
                if (id == null)
                {
                    return null;
                }
                var image = relsPart.GetPartById(id);
                using var imageStream = image.GetStream();
                using var memory = new MemoryStream();
                imageStream.CopyTo(memory);
                return memory.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>BIFF8 records of .xls sheets that NPOI keeps unparsed.</summary>
    internal static class BiffRecords
    {
        private const short CodeNameSid = 0x01BA;

        /// <summary>The sheet's VBA code name from its CodeName record, or null.</summary>
        internal static string CodeName(HSSFSheet sheet)
        {
            var record = sheet.Sheet.Records.OfType<UnknownRecord>().FirstOrDefault(r => r.Sid == CodeNameSid);
            var bytes = record?.Serialize();
            var data = bytes?.Skip(4).ToArray();
            if (data == null || data.Length < 3)
            {
                return null;
            }
            int length = BitConverter.ToUInt16(data, 0);
            var highByte = (data[2] & 1) != 0;
            return highByte
                ? Encoding.Unicode.GetString(data, 3, Math.Min(length * 2, data.Length - 3))
                : Encoding.Latin1.GetString(data, 3, Math.Min(length, data.Length - 3));
        }
    }
}
