// Replacement for Aspose.Cells (a commercial library that cannot be had here): conversion between replacement
// styles/colours and NPOI cell styles, fonts and colours.
using System;
using System.Collections.Generic;
using System.Drawing;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.OpenXmlFormats.Spreadsheet;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.XSSF.UserModel.Extensions;

namespace Aspose.Cells
{
    internal static class StyleConverter
    {
        internal static Style Read(Workbook workbook, ICellStyle source)
        {
            var style = new Style();
            var npoiFont = source.GetFont(workbook.Npoi);
            ReadFont(workbook, npoiFont, style.Font);
            var format = source.DataFormat;
            var builtin = format < 164 && BuiltinFormats.GetBuiltinFormat(format) != null;
            style.Number = builtin ? format : 0;
            style.Custom = builtin ? null : source.GetDataFormatString();
            style.HorizontalAlignment = source.Alignment switch
            {
                NPOI.SS.UserModel.HorizontalAlignment.Left => TextAlignmentType.Left,
                NPOI.SS.UserModel.HorizontalAlignment.Center => TextAlignmentType.Center,
                NPOI.SS.UserModel.HorizontalAlignment.Right => TextAlignmentType.Right,
                NPOI.SS.UserModel.HorizontalAlignment.Fill => TextAlignmentType.Fill,
                NPOI.SS.UserModel.HorizontalAlignment.Justify => TextAlignmentType.Justify,
                NPOI.SS.UserModel.HorizontalAlignment.CenterSelection => TextAlignmentType.CenterAcross,
                NPOI.SS.UserModel.HorizontalAlignment.Distributed => TextAlignmentType.Distributed,
                _ => TextAlignmentType.General,
            };
            // Any pattern other than none, solid and fine dots reads as Gray25 here, so a striped
            // or hatched fill is written back as sparse dots. Aspose.Cells's BackgroundType keeps
            // those patterns apart.
            style.Pattern = source.FillPattern switch
            {
                FillPattern.NoFill => BackgroundType.None,
                FillPattern.SolidForeground => BackgroundType.Solid,
                FillPattern.FineDots => BackgroundType.Gray50,
                _ => BackgroundType.Gray25,
            };
            style.ForegroundColor = source.FillPattern == FillPattern.NoFill
                ? Color.Empty
                : ColorConverter.FromIColor(workbook, source.FillForegroundColorColor);
            ReadBorder(workbook, style, BorderType.TopBorder, source.BorderTop, source, s => s.TopBorderColor, BorderSide.TOP);
            ReadBorder(workbook, style, BorderType.BottomBorder, source.BorderBottom, source, s => s.BottomBorderColor, BorderSide.BOTTOM);
            ReadBorder(workbook, style, BorderType.LeftBorder, source.BorderLeft, source, s => s.LeftBorderColor, BorderSide.LEFT);
            ReadBorder(workbook, style, BorderType.RightBorder, source.BorderRight, source, s => s.RightBorderColor, BorderSide.RIGHT);
            style.IsLocked = source.IsLocked;
            style.IsFormulaHidden = source.IsHidden;
            style.WrapText = source.WrapText;
            style.QuotePrefix = source.IsQuotePrefixed;
            return style;
        }

        internal static void ReadFont(Workbook workbook, IFont source, Font font)
        {
            font.Name = source.FontName;
            // Sizes are rounded to whole points with banker's rounding: 10.5 becomes 10 and 11.5
            // becomes 12. The stub keeps no fractional size, whereas Aspose.Cells keeps it in
            // Font.DoubleSize.
            font.Size = (int)Math.Round(source.FontHeightInPoints);
            font.IsBold = source.IsBold;
            font.IsItalic = source.IsItalic;
            font.IsStrikeout = source.IsStrikeout;
            font.Underline = (byte)source.Underline;
            font.Color = source switch
            {
                XSSFFont x => ColorConverter.FromIColor(workbook, x.GetXSSFColor()),
                HSSFFont h => ColorConverter.FromIndex(workbook, h.Color),
                _ => Color.Empty,
            };
        }

        private static void ReadBorder(Workbook workbook, Style style, BorderType type, BorderStyle line, ICellStyle source,
            Func<ICellStyle, short> colorIndex, BorderSide side)
        {
            if (line == BorderStyle.None)
            {
                return;
            }
            style.Borders[type].LineStyle = line switch
            {
                BorderStyle.Thin => CellBorderType.Thin,
                BorderStyle.Medium => CellBorderType.Medium,
                BorderStyle.Dashed => CellBorderType.Dashed,
                BorderStyle.Dotted => CellBorderType.Dotted,
                BorderStyle.Thick => CellBorderType.Thick,
                BorderStyle.Double => CellBorderType.Double,
                BorderStyle.Hair => CellBorderType.Hair,
                BorderStyle.MediumDashed => CellBorderType.MediumDashed,
                BorderStyle.DashDot => CellBorderType.DashDot,
                BorderStyle.MediumDashDot => CellBorderType.MediumDashDot,
                BorderStyle.DashDotDot => CellBorderType.DashDotDot,
                BorderStyle.MediumDashDotDot => CellBorderType.MediumDashDotDot,
                BorderStyle.SlantedDashDot => CellBorderType.SlantedDashDot,
                _ => CellBorderType.Thin,
            };
            style.Borders[type].Color = source is XSSFCellStyle xs
                ? ColorConverter.FromIColor(workbook, xs.GetBorderColor(side))
                : ColorConverter.FromIndex(workbook, colorIndex(source));
        }

        private static BorderStyle ToNpoi(CellBorderType type) => type switch
        {
            CellBorderType.Thin => BorderStyle.Thin,
            CellBorderType.Medium => BorderStyle.Medium,
            CellBorderType.Dashed => BorderStyle.Dashed,
            CellBorderType.Dotted => BorderStyle.Dotted,
            CellBorderType.Thick => BorderStyle.Thick,
            CellBorderType.Double => BorderStyle.Double,
            CellBorderType.Hair => BorderStyle.Hair,
            CellBorderType.MediumDashed => BorderStyle.MediumDashed,
            CellBorderType.DashDot => BorderStyle.DashDot,
            CellBorderType.MediumDashDot => BorderStyle.MediumDashDot,
            CellBorderType.DashDotDot => BorderStyle.DashDotDot,
            CellBorderType.MediumDashDotDot => BorderStyle.MediumDashDotDot,
            CellBorderType.SlantedDashDot => BorderStyle.SlantedDashDot,
            _ => BorderStyle.None,
        };

        /// <summary>The NPOI style for a replacement style (one per distinct formatting).</summary>
        internal static ICellStyle Write(Workbook workbook, Style style)
        {
            var key = style.Signature();
            if (workbook.StyleCache.TryGetValue(key, out var cached))
            {
                return cached;
            }
            var wb = workbook.Npoi;
            var target = wb.CreateCellStyle();
            target.SetFont(WriteFont(workbook, style.Font));
            target.DataFormat = style.Custom.Length > 0 ? wb.CreateDataFormat().GetFormat(style.Custom) : (short)style.Number;
            target.Alignment = style.HorizontalAlignment switch
            {
                TextAlignmentType.Left => NPOI.SS.UserModel.HorizontalAlignment.Left,
                TextAlignmentType.Center => NPOI.SS.UserModel.HorizontalAlignment.Center,
                TextAlignmentType.Right => NPOI.SS.UserModel.HorizontalAlignment.Right,
                TextAlignmentType.Fill => NPOI.SS.UserModel.HorizontalAlignment.Fill,
                TextAlignmentType.Justify => NPOI.SS.UserModel.HorizontalAlignment.Justify,
                TextAlignmentType.CenterAcross => NPOI.SS.UserModel.HorizontalAlignment.CenterSelection,
                TextAlignmentType.Distributed => NPOI.SS.UserModel.HorizontalAlignment.Distributed,
                _ => NPOI.SS.UserModel.HorizontalAlignment.General,
            };
            if (!style.ForegroundColor.IsEmpty)
            {
                target.FillPattern = style.Pattern switch
                {
                    BackgroundType.Gray50 => FillPattern.FineDots,
                    BackgroundType.Gray75 => FillPattern.ThickHorizontalBands,
                    BackgroundType.Gray25 => FillPattern.SparseDots,
                    _ => FillPattern.SolidForeground,
                };
                SetFillColor(workbook, target, style.ForegroundColor);
            }
            foreach (var border in style.Borders)
            {
                if (border.LineStyle == CellBorderType.None)
                {
                    continue;
                }
                var line = ToNpoi(border.LineStyle);
                var side = border.Type switch
                {
                    BorderType.TopBorder => BorderSide.TOP,
                    BorderType.BottomBorder => BorderSide.BOTTOM,
                    BorderType.LeftBorder => BorderSide.LEFT,
                    _ => BorderSide.RIGHT,
                };
                switch (side)
                {
                    case BorderSide.TOP: target.BorderTop = line; break;
                    case BorderSide.BOTTOM: target.BorderBottom = line; break;
                    case BorderSide.LEFT: target.BorderLeft = line; break;
                    default: target.BorderRight = line; break;
                }
                if (!border.Color.IsEmpty)
                {
                    SetBorderColor(workbook, target, side, border.Color);
                }
            }
            target.IsLocked = style.IsLocked;
            target.IsHidden = style.IsFormulaHidden;
            target.WrapText = style.WrapText;
            target.IsQuotePrefixed = style.QuotePrefix;
            workbook.StyleCache[key] = target;
            return target;
        }

        /// <summary>The NPOI font for a replacement font (one per distinct font).</summary>
        internal static IFont WriteFont(Workbook workbook, Font font)
        {
            var key = "font:" + font.Signature();
            if (workbook.FontCache.TryGetValue(key, out var cached))
            {
                return cached;
            }
            var target = workbook.Npoi.CreateFont();
            target.FontName = font.Name;
            target.FontHeightInPoints = font.Size;
            target.IsBold = font.IsBold;
            target.IsItalic = font.IsItalic;
            target.IsStrikeout = font.IsStrikeout;
            target.Underline = (FontUnderlineType)font.Underline;
            if (font.HasColor)
            {
                var c = font.Color;
                if (target is XSSFFont x)
                {
                    x.SetColor(ColorConverter.ToXSSF(c));
                }
                else if (workbook.Npoi is HSSFWorkbook h)
                {
                    target.Color = ColorConverter.ToIndex(h, c);
                }
            }
            workbook.FontCache[key] = target;
            return target;
        }

        private static void SetFillColor(Workbook workbook, ICellStyle target, Color color)
        {
            if (target is XSSFCellStyle x)
            {
                x.SetFillForegroundColor(ColorConverter.ToXSSF(color));
            }
            else if (workbook.Npoi is HSSFWorkbook h)
            {
                target.FillForegroundColor = ColorConverter.ToIndex(h, color);
            }
        }

        private static void SetBorderColor(Workbook workbook, ICellStyle target, BorderSide side, Color color)
        {
            if (target is XSSFCellStyle x)
            {
                x.SetBorderColor(side, ColorConverter.ToXSSF(color));
            }
            else if (workbook.Npoi is HSSFWorkbook h)
            {
                var index = ColorConverter.ToIndex(h, color);
                switch (side)
                {
                    case BorderSide.TOP: target.TopBorderColor = index; break;
                    case BorderSide.BOTTOM: target.BottomBorderColor = index; break;
                    case BorderSide.LEFT: target.LeftBorderColor = index; break;
                    default: target.RightBorderColor = index; break;
                }
            }
        }
    }

    internal static class ColorConverter
    {
        /// <summary>An NPOI colour as a System.Drawing colour; <see cref="Color.Empty"/> for none or automatic.</summary>
        internal static Color FromIColor(Workbook workbook, IColor color)
        {
            switch (color)
            {
                case XSSFColor x:
                    if (x.IsAuto && !x.IsRGB && !x.IsThemed)
                    {
                        return Color.Empty;
                    }
                    var rgb = x.GetRgbWithTint() ?? x.RGB;
                    if (rgb == null)
                    {
                        return x.IsIndexed ? FromIndex(workbook, x.Indexed) : Color.Empty;
                    }
                    return Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                case HSSFColor h:
                    return FromIndex(workbook, h.Indexed);
                default:
                    return Color.Empty;
            }
        }

        /// <summary>A palette index as a colour (64 and above are the automatic/system colours).</summary>
        internal static Color FromIndex(Workbook workbook, short index)
        {
            if (index < 0 || index >= 64)
            {
                return Color.Empty;
            }
            if (workbook.Npoi is HSSFWorkbook h)
            {
                var c = h.GetCustomPalette().GetColor(index);
                if (c == null)
                {
                    return Color.Empty;
                }
                var t = c.GetTriplet();
                return Color.FromArgb(t[0], t[1], t[2]);
            }
            if (HSSFColor.GetIndexHash().TryGetValue(index, out var standard))
            {
                var t = standard.GetTriplet();
                return Color.FromArgb(t[0], t[1], t[2]);
            }
            return Color.Empty;
        }

        internal static Color FromCTColor(Workbook workbook, CT_Color color) =>
            FromIColor(workbook, new XSSFColor(color));

        /// <summary>An xlsx colour with its ARGB value written in full ("FFRRGGBB").</summary>
        internal static XSSFColor ToXSSF(Color color) =>
            new XSSFColor(new CT_Color { rgb = new byte[] { 255, color.R, color.G, color.B } });

        internal static short ToIndex(HSSFWorkbook workbook, Color color)
        {
            var palette = workbook.GetCustomPalette();
            var found = palette.FindSimilarColor(color.R, color.G, color.B);
            return found?.Indexed ?? HSSFColor.Black.Index;
        }
    }
}
