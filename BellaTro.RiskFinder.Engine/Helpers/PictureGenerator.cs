/*
 * Renders a small window of an Aspose.Cells worksheet around the first given cell range to a PNG,
 * then outlines the given ranges inside that window in red. The constructor fixes the window at up
 * to six rows and two columns on each side of the first range's top-left cell. GeneratePicture
 * temporarily reveals a hidden sheet and, when the finding itself is hidden, the hidden rows and
 * columns in the window. It then renders at 192 DPI, restores visibility and washes the revealed
 * parts with translucent white. Row and column sizes are measured in inches and multiplied by 192
 * to get pixels, so they must match the render resolution.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Engine.Helpers;

public class PictureGenerator
{
    private readonly Worksheet _worksheet;
    private readonly CellRange _imageRange;
    private readonly List<CellRange> _findingRanges;
    /// <summary>
    /// Captured once at construction, so ResetVisibility returns the sheet to the state it had
    /// before the first render.
    /// </summary>
    private readonly bool _sheetHidden;
    private readonly bool _findingHidden;

    /// <summary>
    /// Filled by GeneratePicture and read by EnsureVisibility, ResetVisibility and MarkVisibility;
    /// these stay empty unless the finding's own cells are hidden.
    /// </summary>
    private int[] _hiddenRows;
    private int[] _hiddenColumns;
    /// <summary>
    /// Indexed relative to the image range start, so index 0 is _imageRange.StartRow or
    /// StartColumn.
    /// </summary>
    private double[] _rowHeights;
    private double[] _columnWidths;
    #region Constructor

    public PictureGenerator(List<CellRange> cellRanges, Worksheet worksheet)
    {
        _worksheet = worksheet;
        _sheetHidden = !_worksheet.IsVisible;
        // Must run before DetermineImageRange, whose predicates read _findingHidden.
        _findingHidden = IsCellRangeHidden(cellRanges[0]);
        _imageRange = DetermineImageRange(cellRanges[0]);
        // Ranges outside the window are dropped, and the rest are clipped to it so the later array
        // slicing stays in bounds.
        _findingRanges = cellRanges
            .Where(cellRange => cellRange.Overlaps(_imageRange))
            .Select(cellRange => ExpandIfMerged(cellRange).Intersect(_imageRange)).ToList();
    }
    #endregion

    #region Image Range Determination
    
    private bool IsCellRangeHidden(CellRange cellRange)
    {
        var firstCell = cellRange.GetFirstCell();
        // Only the top-left block of at most 7 rows by 3 columns is tested, so a large range
        // counts as hidden only if that corner is.
        firstCell.EndRow = Math.Min(firstCell.StartRow + 6, firstCell.EndRow);
        firstCell.EndColumn = Math.Min(firstCell.StartColumn + 2, firstCell.EndColumn);

        return Enumerable.Range(firstCell.StartRow, firstCell.RowCount).Any(row => _worksheet.Cells.IsRowHidden(row))
               || Enumerable.Range(firstCell.StartColumn, firstCell.ColumnCount).Any(column => _worksheet.Cells.IsColumnHidden(column));
    }

    private CellRange DetermineImageRange(CellRange defaultCellRange)
    {
        var firstCell = defaultCellRange.GetFirstCell();

        // When the finding is visible, hidden rows are stepped over without counting, so the
        // window spans six visible rows in each direction; otherwise every row counts.
        var start = CalculateRangeOffset(firstCell.StartRow, 6, row => row - 1,
            row => _findingHidden || !_worksheet.Cells.IsRowHidden(row));
        var end = CalculateRangeOffset(firstCell.StartRow, 6, row => row + 1,
            row => _findingHidden || !_worksheet.Cells.IsRowHidden(row) || row > _worksheet.Cells.MaxDisplayRange.RowCount);

        var startCol = CalculateRangeOffset(firstCell.StartColumn, 2, j => j - 1,
            j => _findingHidden || !_worksheet.Cells.IsColumnHidden(j));
        var endCol = CalculateRangeOffset(firstCell.StartColumn, 2, j => j + 1,
            j => _findingHidden || !_worksheet.Cells.IsColumnHidden(j) || j > _worksheet.Cells.MaxDisplayRange.ColumnCount);


        return firstCell.Copy(startRow: start, startColumn: startCol, endRow: end, endColumn: endCol);
    }

    /// <summary>
    /// Moves the index with indexModifier until predicate has accepted `steps` indices, or until
    /// the next index would be negative. Example: start 10, steps 6, moving down with row 12 hidden
    /// and not accepted, gives 17. Moving up from 3 stops at 0.
    /// </summary>
    private static int CalculateRangeOffset(int startIndex, int steps, Func<int, int> indexModifier, Func<int, bool> predicate)
    {
        var step = steps;
        while (step > 0 && indexModifier(startIndex) >= 0)
        {
            startIndex = indexModifier(startIndex);
            if (predicate(startIndex))
            {
                --step;
            }
        }

        return startIndex;
    }

    private CellRange ExpandIfMerged(CellRange cellRange)
    {
        var result = cellRange;
        // A single merged cell is widened to its whole merged area so the red box covers the
        // visible merged block.
        if (result.CellCount == 1 && _worksheet.Cells[result.StartRow, result.StartColumn].IsMerged)
        {
            result = new CellRange(_worksheet.Cells[result.StartRow, result.StartColumn].GetMergedRange());
        }

        return result;
    }

    #endregion

    #region Picture Generation

    public byte[] GeneratePicture()
    {
        _hiddenRows = _findingHidden
            ? Enumerable.Range(_imageRange.StartRow, _imageRange.RowCount)
                .Where(row => _worksheet.Cells.IsRowHidden(row)).ToArray()
            : [];
        _hiddenColumns = _findingHidden
            ? Enumerable.Range(_imageRange.StartColumn, _imageRange.ColumnCount)
                .Where(column => _worksheet.Cells.IsColumnHidden(column)).ToArray()
            : [];

        // Must follow the collection of hidden rows and columns and precede the size reads and the
        // render, so the revealed rows have real heights and appear in the image.
        EnsureVisibility();

        _rowHeights = Enumerable.Range(_imageRange.StartRow, _imageRange.RowCount)
            .Select(row => _worksheet.Cells.GetRowHeight(row, false, CellsUnitType.Inch)).ToArray();
        _columnWidths = Enumerable.Range(_imageRange.StartColumn, _imageRange.ColumnCount)
            .Select(column => _worksheet.Cells.GetColumnWidth(column, false, CellsUnitType.Inch)).ToArray();

        // OnePagePerSheet means the whole window lands on page 0.
        var image = RenderSheetImage();
        if (image.Height % 2 == 1)
        {
            image = FixImageHeight(image);
        }

        // Restores the sheet before marking, since the pixel sizes are already stored.
        ResetVisibility();
        MarkVisibility(image);
        foreach (var cellRange in _findingRanges)
        {
            MarkFindingRange(image, cellRange);
        }

        using var ms = new MemoryStream();

        image.Save(ms, ImageFormat.Png);

        return ms.ToArray();
    }

    private void EnsureVisibility()
    {
        if (_sheetHidden)
        {
            _worksheet.SetVisible(true, true);
        }

        foreach (var row in _hiddenRows)
        {
            _worksheet.Cells.UnhideRow(row, -1);
        }

        foreach (var column in _hiddenColumns)
        {
            _worksheet.Cells.UnhideColumn(column, -1);
        }
    }

    private void ResetVisibility()
    {
        if (_sheetHidden)
        {
            _worksheet.SetVisible(false, true);
        }

        foreach (var row in _hiddenRows)
        {
            _worksheet.Cells.HideRow(row);
        }

        foreach (var column in _hiddenColumns)
        {
            _worksheet.Cells.HideColumn(column);
        }
    }

    private Image RenderSheetImage()
    {
        // RefersTo starts with '=', which PrintArea does not take.
        string printArea = _worksheet.Cells.CreateRange(_imageRange.StartRow, _imageRange.StartColumn, _imageRange.RowCount, _imageRange.ColumnCount).RefersTo.Trim('=');
        _worksheet.PageSetup.PrintArea = printArea;
        _worksheet.PageSetup.LeftMargin = 0;
        _worksheet.PageSetup.RightMargin = 0;
        _worksheet.PageSetup.TopMargin = 0;
        _worksheet.PageSetup.BottomMargin = 0;
        _worksheet.PageSetup.PrintGridlines = false;
        // Headings add a band at the top and left of the image, which is why the marking code
        // measures positions from the right and bottom edges.
        _worksheet.PageSetup.PrintHeadings = true;
        _worksheet.PageSetup.PrintTitleColumns = "";
        _worksheet.PageSetup.PrintTitleRows = "";

        var renderOptions = new ImageOrPrintOptions
        {
            OnePagePerSheet = true,
            OnlyArea = true,
            ImageType = ImageType.Png,
            HorizontalResolution = 192,
            VerticalResolution = 192,
            IsOptimized = true
        };
        var render = new SheetRender(_worksheet, renderOptions);

        var ms = new MemoryStream();
        render.ToImage(0, ms);
        return Image.FromStream(ms);
    }

    private Image FixImageHeight(Image image)
    {
        // A new Bitmap starts transparent, so the added bottom row of pixels is blank.
        var newImage = new Bitmap(image.Width, image.Height + 1);
        newImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);
        Graphics.FromImage(newImage).DrawImage(image, 0, 0);
        return newImage;
    }

    private void MarkVisibility(Image image)
    {
        var graph = Graphics.FromImage(image);
        var brush = new SolidBrush(Color.FromArgb(128, Color.White));

        // Make entire image opaque if sheet is not visible
        if (_sheetHidden)
        {
           // A hidden sheet gets one wash over the whole image, and the per-row and per-column
           // washes are skipped.
           graph.FillRectangle(brush, 0, 0, image.Width, image.Height);
           return;
        }

        // Make the hidden rows opaque
        foreach (var row in _hiddenRows)
        {
            var relativeRow = row - _imageRange.StartRow;
            var x = 0;
            // The offset is taken from the bottom edge. Example: heights [0.2, 0.25, 0.3] inches,
            // image height 400 and relative row 1 give y = 400 - (int)(0.55 * 192) = 295 and h =
            // 48.
            var y = image.Height - (int) (_rowHeights[relativeRow..].Sum() * 192);
            var w = image.Width;
            var h = (int) (_rowHeights[relativeRow] * 192);

            graph.FillRectangle(brush, x, y, w, h);
        }

        // Make the hidden columns opaque
        foreach (var column in _hiddenColumns)
        {
            var relativeColumn = column - _imageRange.StartColumn;
            var x = image.Width - (int) (_columnWidths[relativeColumn..].Sum() * 192);
            var y = 0;
            var w = (int) (_columnWidths[relativeColumn] * 192);
            var h = image.Height;

            graph.FillRectangle(brush, x, y, w, h);
        }
    }

    private void MarkFindingRange(Image image, CellRange findingRange)
    {
        var graph = Graphics.FromImage(image);

        // Get required margins
        const int strokeWidth = 6;

        // Get start and end coordinates
        var start = new
        {
            Column = findingRange.StartColumn - _imageRange.StartColumn,
            Row = findingRange.StartRow - _imageRange.StartRow,
        };

        // The end indices are one past the last row or column, so they work as exclusive upper
        // bounds in the range slices below.
        var end = new
        {
            Column = findingRange.EndColumn - _imageRange.StartColumn + 1,
            Row = findingRange.EndRow - _imageRange.StartRow + 1,
        };

        // Calculate x and y coordinates
        var x = image.Width - (int) (_columnWidths[start.Column..].Sum() * 192) - strokeWidth / 2;
        // Shifting back by half the stroke moves the drawn frame outward so it does not cover the
        // cell contents; the width and height get the same half stroke added.
        var y = image.Height - (int) (_rowHeights[start.Row..].Sum() * 192) - strokeWidth / 2;
        var width = (int) (_columnWidths[start.Column..end.Column].Sum() * 192) + (strokeWidth / 2);
        var height = (int) (_rowHeights[start.Row..end.Row].Sum() * 192) + (strokeWidth / 2);

        // Draw border
        var pen = new Pen(Color.Red, strokeWidth);
        graph.DrawRectangle(pen, x, y, width, height);
    }

    #endregion
}
