// Replacement for Aspose.Cells (a commercial library that cannot be had here). Rendering a sheet is a renderer's
// work: this stand-in writes a blank (white) PNG of the size the print area would take at the requested
// resolution, with room for the row and column headings when they are printed, so that callers can draw on it.
using System;
using System.IO;

namespace Aspose.Cells.Rendering
{
    public class SheetRender
    {
        // Size of the printed headings, in inches: the row numbers' column and the column letters' row.
        private const double HeadingWidthInches = 0.35;
        private const double HeadingHeightInches = 0.2;

        private readonly Worksheet _worksheet;
        private readonly ImageOrPrintOptions _options;

        public SheetRender(Worksheet worksheet, ImageOrPrintOptions options)
        {
            _worksheet = worksheet;
            _options = options ?? new ImageOrPrintOptions();
        }

        /// <summary>Writes the page as a blank PNG of the print area's size (the used area when no print area is set).</summary>
        public void ToImage(int pageIndex, Stream stream)
        {
            var area = PrintArea();
            var cells = _worksheet.Cells;
            double width = 0, height = 0;
            for (var column = area.StartColumn; column <= area.EndColumn; column++)
            {
                width += cells.GetColumnWidth(column, false, CellsUnitType.Inch);
            }
            for (var row = area.StartRow; row <= area.EndRow; row++)
            {
                height += cells.GetRowHeight(row, false, CellsUnitType.Inch);
            }
            if (_worksheet.PageSetup.PrintHeadings)
            {
                width += HeadingWidthInches;
                height += HeadingHeightInches;
            }
            var pixelsWide = Math.Max(1, (int)Math.Round(width * _options.HorizontalResolution));
            var pixelsHigh = Math.Max(1, (int)Math.Round(height * _options.VerticalResolution));
            BlankImage.WritePng(stream, pixelsWide, pixelsHigh, _options.HorizontalResolution, _options.VerticalResolution);
        }

        private CellArea PrintArea()
        {
            var printArea = _worksheet.PageSetup.PrintArea;
            if (!string.IsNullOrEmpty(printArea))
            {
                // "Sheet1!$B$2:$F$12" or "B2:F12": the first area counts.
                var text = printArea.Split(',')[0];
                text = text.Substring(text.LastIndexOf('!') + 1).Replace("$", "");
                var parts = text.Split(':');
                return CellArea.CreateCellArea(parts[0], parts.Length > 1 ? parts[1] : parts[0]);
            }
            var cells = _worksheet.Cells;
            return CellArea.CreateCellArea(0, 0, Math.Max(cells.MaxRow, 0), Math.Max(cells.MaxColumn, 0));
        }
    }
}
