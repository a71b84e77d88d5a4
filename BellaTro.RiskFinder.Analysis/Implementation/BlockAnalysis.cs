/*
 * Splits a worksheet's non-empty cells into rectangular blocks and, for each block, finds its
 * header, footer and data regions. Run first turns each Excel table (ListObject) into a block and
 * cuts that table's area out of the non-empty cell ranges. It then turns every remaining range of
 * at least six cells into a block. CreateBlock uses InspectRowsColumns to count cell classes,
 * formulas and styles per row and column. It picks edge sizes from table flags or from value,
 * style and freeze-pane heuristics, then builds sub-blocks for those edges and subtracts their
 * cells from the data region's counts through UpdateRowsColumns.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using System.Diagnostics.CodeAnalysis;
using Block = BellaTro.RiskFinder.Analysis.Model.Block;

namespace BellaTro.RiskFinder.Analysis.Implementation;

/// <summary>
/// Holds the lookups for one worksheet, so each call to Run works on that same sheet and its
/// precomputed cell classifications.
/// </summary>
public class BlockAnalysis
{
    private readonly Worksheet _worksheet;
    /// <summary>
    /// One map per classification; each map answers whether a given cell belongs to that class.
    /// </summary>
    private readonly Dictionary<CellClassification, CellRangeMap> _cellMaps;
    private readonly WorksheetFormulas _worksheetFormulas;
    private readonly WorksheetStyles _worksheetStyles;
    /// <summary>
    /// The third and fourth values from GetFreezedPanes, compared below with block bounds as a row
    /// index and a column index.
    /// </summary>
    private readonly (int, int) _freezePane;

    /// <summary>
    /// Fraction a series must reach for a cell type or non-empty cells to count as dominant in it.
    /// </summary>
    internal const float MainThreshold = 0.8f;
    /// <summary>
    /// Ranges with fewer cells than this are dropped in Run; tables are kept whatever their size.
    /// </summary>
    internal const int MinimumCellCount = 6;
    /// <summary>
    /// Most series each edge may claim as header or footer; the value and style windows below are
    /// sized from these.
    /// </summary>
    internal const int TopHeaderLimit = 4;
    internal const int LeftHeaderLimit = 4;
    internal const int BottomFooterLimit = 2;
    internal const int RightFooterLimit = 2;

    /// <summary>
    /// Each cell is tested against all eight maps, so one cell can raise several counters at once,
    /// for example NonEmpty, Data and Number together.
    /// </summary>
    internal static (BlockSeriesType, CellClassification)[] AllTypes =
        [(BlockSeriesType.NonEmpty, CellClassification.NonEmpty),
            (BlockSeriesType.Data, CellClassification.Data),
            (BlockSeriesType.Formula, CellClassification.Formula),
            (BlockSeriesType.Number, CellClassification.Number),
            (BlockSeriesType.Text, CellClassification.Text),
            (BlockSeriesType.DateTime, CellClassification.DateTime),
            (BlockSeriesType.Boolean, CellClassification.Boolean),
            (BlockSeriesType.Error, CellClassification.Error)];

    internal static BlockSeriesType[] CellTypes =
        [BlockSeriesType.Data, BlockSeriesType.Formula];

    internal static BlockSeriesType[] DataTypes =
        [BlockSeriesType.Number, BlockSeriesType.Text, BlockSeriesType.DateTime, BlockSeriesType.Boolean, BlockSeriesType.Error];

    public BlockAnalysis(Worksheet worksheet, Dictionary<CellClassification, CellRangeMap> cellMaps, WorksheetFormulas worksheetFormulas,
        WorksheetStyles worksheetStyles)
    {
        _worksheet = worksheet;
        _cellMaps = cellMaps;
        _worksheetFormulas = worksheetFormulas;
        _worksheetStyles = worksheetStyles;
        // Only the frozen row and column counts are kept; the first two outputs are discarded.
        _worksheet.GetFreezedPanes(out _, out _, out _freezePane.Item1, out _freezePane.Item2);
    }

    public List<Block> Run()
    {
        List<Block> result = new();

        // Initialize a list of cell ranges that contain cells
        List<CellRange> cellRanges = _cellMaps[CellClassification.NonEmpty].GetCellBlocks();

        // Convert ListObjects to Blocks and remove used cells
        foreach (ListObject table in _worksheet.ListObjects)
        {
            // Table coordinates become the block bounds directly, and the table itself is passed
            // on so its header and totals flags decide the edges.
            Block listObject = CreateBlock(new CellRange(_worksheet.Name, table.StartRow, table.StartColumn, table.EndRow, table.EndColumn), table);
            result.Add(listObject);

            // Walks backwards because new pieces are appended at the end and the overlapping range
            // is removed at i; neither step shifts the indexes still to be visited.
            for (int i = cellRanges.Count - 1; i >= 0; i--)
            {
                if (listObject.Overlaps(cellRanges[i]))
                {
                    // Keeps the parts of the range that lie outside the table; a range reaching
                    // two rows below a table leaves a two-row piece behind.
                    cellRanges.AddRange(cellRanges[i].Except(listObject));
                    cellRanges.RemoveAt(i);
                }
            }
        }

        // Add CellRanges as Blocks with ample cells
        foreach (CellRange cellRange in cellRanges)
        {
            // Applies only to ranges left outside tables, so small fragments cut off by a table
            // vanish here.
            if (cellRange.CellCount >= MinimumCellCount)
            {
                result.Add(CreateBlock(cellRange));
            }
        }

        return result;
    }

    private Block CreateBlock(CellRange cellRange, ListObject? table = null)
    {
        try
        {
            // Create the Block and populate the rows and columns
            Block block = new(cellRange);
            // Row and column counts must exist before detection, because the heuristics read them.
            InspectRowsColumns(block);

            // Detect headers and compute counts for non-empty cells and formula cells in rows and columns
            DetectHeadersAndFooters(block, table, out int topHeaderCount, out int leftHeaderCount, out int bottomFooterCount,
                out int rightFooterCount);
            // The data region is the block trimmed by the four edge counts; for rows 0–9 and
            // columns 0–4 with top 1, bottom 1, left 1 and right 0, it spans rows 1–8 and columns
            // 1–4.
            block.DataRegion = new Block(
                block.Copy(block.StartRow + topHeaderCount, block.StartColumn + leftHeaderCount, block.EndRow - bottomFooterCount,
                    block.EndColumn - rightFooterCount));
            // Data rows still cover the full block width, so cells in the left and right edge
            // columns are removed from them later by UpdateRowsColumns.
            block.DataRegion.Rows = block.Rows.Skip(topHeaderCount).SkipLast(bottomFooterCount).Select(row => new BlockSeries(row)).ToList();
            block.DataRegion.Columns = block.Columns.Skip(leftHeaderCount).SkipLast(rightFooterCount).Select(column => new BlockSeries(column))
                .ToList();

            // Create and update headers and footers, and set the DataRegion
            if (topHeaderCount > 0)
            {
                // The top header keeps the block's start and columns and ends at its last header
                // row, so it spans the full width including the corners.
                block.TopHeader = new Block(block.Copy(null, null, block.StartRow + topHeaderCount - 1));
                // Header rows lie outside every data row, so only data column counts need the
                // subtraction.
                UpdateRowsColumns(block.TopHeader, block.DataRegion, false, true);
            }

            if (leftHeaderCount > 0)
            {
                // Taken from the data region, so the left header covers only data rows; the
                // corners stay with the top and bottom edges.
                block.LeftHeader = new Block(block.DataRegion.Copy(null, block.StartColumn, null, block.StartColumn + leftHeaderCount - 1));
                UpdateRowsColumns(block.LeftHeader, block.DataRegion, true, false);
            }

            if (bottomFooterCount > 0)
            {
                // Footer runs from its first row to the block's end row across the full width.
                block.BottomFooter = new Block(block.Copy(block.EndRow - bottomFooterCount + 1));
                UpdateRowsColumns(block.BottomFooter, block.DataRegion, false, true);
            }

            if (rightFooterCount > 0)
            {
                // Like the left header, the right footer is limited to data rows.
                block.RightFooter = new Block(block.DataRegion.Copy(null, block.EndColumn - rightFooterCount + 1, null, block.EndColumn));
                UpdateRowsColumns(block.RightFooter, block.DataRegion, true, false);
            }

            return block;
        }
        catch (Exception ex)
        {
            // Tags the exception with the failing block's range; a bare throw keeps the original
            // stack trace.
            ex.Data["ErrorMessage"] = $"Error at block {cellRange}";
            throw;
        }
    }

    private void InspectRowsColumns(Block block)
    {
        // Counts start empty for every row and column, and every cell in the range is visited,
        // empty ones included.
        block.InitializeRowsAndColumns();
        Dictionary<int, int> allStyles = new();

        foreach ((int row, int column) in block.GetCells())
        {
            // Accumulate the values
            foreach ((BlockSeriesType type, CellClassification classification) in AllTypes)
            {
                if (_cellMaps[classification].ContainsCell(row, column))
                {
                    // Series are indexed relative to the block start, so row 12 in a block
                    // starting at row 10 updates Rows[2].
                    block.Rows[row - block.StartRow].Counts[type]++;
                    block.Columns[column - block.StartColumn].Counts[type]++;
                }
            }

            // A hash of 0 is treated as no formula, so such cells add nothing to the formula
            // tallies.
            int formulaHashCode = _worksheetFormulas.Get(row, column)?.GetHashCode() ?? 0;
            int style = _worksheetStyles.Get(row, column);
            if (formulaHashCode != 0)
            {
                block.Rows[row - block.StartRow].Formulas.AddOrIncrement(formulaHashCode);
                block.Columns[column - block.StartColumn].Formulas.AddOrIncrement(formulaHashCode);
            }
            // Every cell's style is tallied, empty cells too, so style fractions are measured
            // against the full series length.
            block.Rows[row - block.StartRow].Styles.AddOrIncrement(style);
            block.Columns[column - block.StartColumn].Styles.AddOrIncrement(style);

            // Whole-block tally that feeds DetermineCommonStyles.
            allStyles.AddOrIncrement(style);
        }

        // Assign each row/column their respective type
        block.AssignRowAndColumnTypes();

        // Compute common styles (more than 75% of cells and more than minimum in multiple styles)
        block.CommonStyles = DetermineCommonStyles(block, allStyles);

        // Determine orientation of block
        block.Orientation = DetermineOrientation(block);
    }

    private static HashSet<int> DetermineCommonStyles(Block block, Dictionary<int, int> allStyles)
    {
        // Kept styles must pass the 75% cut and also cover more than min(25%, 2/style count) of
        // cells; with 10 styles on 100 cells, that means more than 20 cells.
        double columnThreshold = 0.75 * block.CellCount;
        double minimumCellsThreshold = Math.Min(0.25, 2.0 / allStyles.Count) * block.CellCount;
        return allStyles.GetCommonValues(columnThreshold).Where(x => allStyles[x] > minimumCellsThreshold).ToHashSet();
    }

    private BlockOrientation DetermineOrientation(Block block)
    {
        // A block with 3 rows and 10 columns is Horizontal; equal sides give Uniform.
        if (block.ColumnCount > block.RowCount)
        {
            return BlockOrientation.Horizontal;
        }

        if (block.ColumnCount < block.RowCount)
        {
            return BlockOrientation.Vertical;
        }

        return BlockOrientation.Uniform;
    }

    /// <summary>
    /// Tallies an edge sub-block the same way InspectRowsColumns does, and takes each of its cells
    /// back out of the matching data row or column so the data region's counts describe only body
    /// cells.
    /// </summary>
    private void UpdateRowsColumns(Block excerpt, Block dataRegion,
        bool updateDataRows, bool updateDataColumns)
    {
        excerpt.InitializeRowsAndColumns();

        foreach ((int row, int column) in excerpt.GetCells())
        {
            // Offsets into the data region; a value below zero or past the count means the cell
            // lies outside the data region on that axis and is skipped.
            int dataRow = row - dataRegion.StartRow, dataColumn = column - dataRegion.StartColumn;

            // Accumulate the values
            foreach ((BlockSeriesType type, CellClassification classification) in AllTypes)
            {
                if (_cellMaps[classification].ContainsCell(row, column))
                {
                    excerpt.Rows[row - excerpt.StartRow].Counts[type]++;
                    excerpt.Columns[column - excerpt.StartColumn].Counts[type]++;
                    if (updateDataRows && dataRow >= 0 && dataRow < dataRegion.Rows.Count)
                    {
                        dataRegion.Rows[dataRow].Counts[type]--;
                    }

                    if (updateDataColumns && dataColumn >= 0 && dataColumn < dataRegion.Columns.Count)
                    {
                        dataRegion.Columns[dataColumn].Counts[type]--;
                    }
                }
            }

            int formulaHashCode = _worksheetFormulas.Get(row, column)?.GetHashCode() ?? 0;
            int style = _worksheetStyles.Get(row, column);
            if (formulaHashCode != 0)
            {
                excerpt.Rows[row - excerpt.StartRow].Formulas.AddOrIncrement(formulaHashCode);
                excerpt.Columns[column - excerpt.StartColumn].Formulas.AddOrIncrement(formulaHashCode);
            }
            excerpt.Rows[row - excerpt.StartRow].Styles.AddOrIncrement(style);
            excerpt.Columns[column - excerpt.StartColumn].Styles.AddOrIncrement(style);

            // Dataregion needs to subtract the lost cells in the Formulas and Styles dictionaries
            if (updateDataRows && dataRow >= 0 && dataRow < dataRegion.Rows.Count)
            {
                // Length drops once per removed cell, keeping it equal to the number of cells
                // whose counts remain.
                dataRegion.Rows[dataRow].Length--;
                if (formulaHashCode != 0)
                {
                    dataRegion.Rows[dataRow].Formulas.RemoveOrDecrement(formulaHashCode);
                }
                dataRegion.Rows[dataRow].Styles.RemoveOrDecrement(style);
            }

            if (updateDataColumns && dataColumn >= 0 && dataColumn < dataRegion.Columns.Count)
            {
                dataRegion.Columns[dataColumn].Length--;
                if (formulaHashCode != 0)
                {
                    dataRegion.Columns[dataColumn].Formulas.RemoveOrDecrement(formulaHashCode);
                }
                dataRegion.Columns[dataColumn].Styles.RemoveOrDecrement(style);
            }
        }

        // Assign each row/column their respective type
        excerpt.AssignRowAndColumnTypes();
        // Types are reassigned after every edge so later edges and consumers see the reduced
        // counts.
        dataRegion.AssignRowAndColumnTypes();
    }

    private void DetectHeadersAndFooters(Block block, ListObject? table, out int topHeaderCount, out int leftHeaderCount,
        out int bottomFooterCount,
        out int rightFooterCount)
    {
        // Tables take their edges from display flags, with no heuristics.
        if (table != null)
        {
            topHeaderCount = table.ShowHeaderRow == true ? 1 : 0;
            bottomFooterCount = table.ShowTotals == true ? 1 : 0;
            // A first or last column is only claimed when the table spans at least three columns.
            leftHeaderCount = table.ShowTableStyleFirstColumn == true && table.EndColumn - table.StartColumn > 1 ? 1 : 0;
            rightFooterCount = table.ShowTableStyleLastColumn == true && table.EndColumn - table.StartColumn > 1 ? 1 : 0;
            return;
        }

        // Determine header and footer sizes
        topHeaderCount = DetectHeaderOrFooter(block, block.Rows, i => i, TopHeaderLimit, BorderType.TopBorder);
        bottomFooterCount = DetectHeaderOrFooter(block, block.Rows, i => block.Rows.Count - 1 - i, BottomFooterLimit, BorderType.BottomBorder);
        leftHeaderCount = DetectHeaderOrFooter(block, block.Columns, i => i, LeftHeaderLimit, BorderType.LeftBorder);
        rightFooterCount = DetectHeaderOrFooter(block, block.Columns, i => block.Columns.Count - 1 - i, RightFooterLimit, BorderType.RightBorder);

        // When header and footer would use every row, the footer is dropped and the header kept; 4
        // rows with top 3 and bottom 1 gives a footer of 0.
        if (topHeaderCount + bottomFooterCount >= block.Rows.Count)
        {
            bottomFooterCount = 0;
        }

        if (leftHeaderCount + rightFooterCount >= block.Columns.Count)
        {
            rightFooterCount = 0;
        }
    }

    private int DetectHeaderOrFooter(Block block, List<BlockSeries> series, Func<int, int> selector, int seriesLimit, BorderType borderType)
    {
        // Series shorter than four are never split into header and body.
        if (series.Count < 4)
        {
            return 0;
        }

        int headerByValueAmend = DetectDifferentSeriesByValue(block, series, selector, seriesLimit, borderType);
        int headerByStyleAmend = DetectDifferentSeriesByStyle(block, series, selector, seriesLimit, borderType);
        int headerByFreezePane = DetectDifferentSeriesByFreezePane(block, seriesLimit, borderType);

        // The deepest of the three estimates wins.
        return Math.Max(Math.Max(headerByValueAmend, headerByStyleAmend), headerByFreezePane);
    }

    private int DetectDifferentSeriesByValue(Block block, List<BlockSeries> series, Func<int, int> selector, int seriesLimit, BorderType borderType)
    {
        Func<BlockSeries, Block, int> valueFunction;

        // The outermost series decides which value function is used; if it is neither dominated by
        // data or formulas nor a sparse row, the value method gives 0.
        BlockSeries currentSeries = series[selector(0)];
        if (currentSeries is { MainCellType: BlockSeriesType.Data, } && currentSeries.GetFraction(BlockSeriesType.Data) >= MainThreshold)
        {
            valueFunction = GetValueIndexData;
        }
        else if (currentSeries is { MainCellType: BlockSeriesType.Formula, } && currentSeries.GetFraction(BlockSeriesType.Formula) >= MainThreshold)
        {
            valueFunction = GetValueIndexFormula;
        }
        else if (currentSeries.GetFraction(BlockSeriesType.NonEmpty) <= 0.25 && (borderType is BorderType.TopBorder or BorderType.BottomBorder))
        {
            valueFunction = GetValueIndexNonEmptyCells;
        }
        else
        {
            return 0;
        }

        // Window is the limit plus three, capped by the series count; top gives 4+4−1=7 and bottom
        // gives 2+4−1=5.
        int rowsDetectionLimit = Math.Min(seriesLimit + TopHeaderLimit - 1, series.Count);
        List<int> values = Enumerable.Range(0, rowsDetectionLimit).Select(i => valueFunction(series[selector(i)], block)).ToList();

        // Finds the first change and accepts it only if the new value holds for two more series;
        // [3,3,1,1,1] returns 2, while [3,1,2,…] stops at the first change and returns 0. The
        // window keeps the result at or below the limit.
        for (int differentSeriesCount = 1; differentSeriesCount + 2 < values.Count; differentSeriesCount++)
        {
            if (values[differentSeriesCount] != values[differentSeriesCount - 1])
            {
                if (values[differentSeriesCount] == values[differentSeriesCount + 1] && values[differentSeriesCount] == values[differentSeriesCount + 2])
                {
                    return differentSeriesCount;
                }

                break;
            }
        }

        return 0;
    }

    private int GetValueIndexData(BlockSeries currentSeries, Block block)
    {
        // Series at most a quarter filled all map to 0, so empty gaps compare as equal.
        if (currentSeries.GetFraction(BlockSeriesType.NonEmpty) <= 0.25)
        {
            return 0;
        }
        // A data series running against the block's orientation is keyed by its main data type, so
        // a text row over number rows still differs from them.
        if (currentSeries.MainCellType == BlockSeriesType.Data && currentSeries.Orientation != block.Orientation)
        {
            return (int)currentSeries.MainDataType!;
        }
        return (int)currentSeries.MainCellType!;
    }

    private int GetValueIndexFormula(BlockSeries currentSeries, Block block)
    {
        if (currentSeries.GetFraction(BlockSeriesType.NonEmpty) <= 0.25)
        {
            return 0;
        }
        if (currentSeries.MainCellType == BlockSeriesType.Formula)
        {
            // Formula series are keyed by their main formula, with -1 when none exists.
            return currentSeries.MainFormula ?? -1;
        }
        return (int)currentSeries.MainCellType!;
    }

    private int GetValueIndexNonEmptyCells(BlockSeries currentSeries, Block block)
    {
        // Three buckets: sparse (-1), partly filled (0), and at least 80% filled (1).
        if (currentSeries.GetFraction(BlockSeriesType.NonEmpty) <= 0.25)
        {
            return -1;
        }
        if (currentSeries.GetFraction(BlockSeriesType.NonEmpty) >= MainThreshold)
        {
            return 1;
        }
        return 0;
    }

    private int DetectDifferentSeriesByStyle(Block block, List<BlockSeries> series, Func<int, int> selector, int seriesLimit,
        BorderType borderType)
    {
        if (block.CommonStyles.Count == 0)
        {
            return 0;
        }

        // Window is the limit plus two; top allows 6 steps and bottom allows 4.
        int rowsDetectionLimit = Math.Min(seriesLimit + BottomFooterLimit, series.Count);
        for (int rowIndex = 0; rowIndex < rowsDetectionLimit; rowIndex++)
        {
            BlockSeries currentSeries = series[selector(rowIndex)];

            // this series must contain common styles
            if (block.CommonStyles.IsSupersetOf(currentSeries.Styles.GetCommonValues(0.50 * currentSeries.Length)))
            {
                return ValidateDifferentSeriesByStyle(block, rowIndex, borderType, seriesLimit);
            }
        }

        return 0;
    }

    private int ValidateDifferentSeriesByStyle(Block block, int differentSeriesCount, BorderType borderType, int seriesLimit)
    {
        // Zero means the outermost series already looks like the body.
        if (differentSeriesCount == 0)
        {
            return 0;
        }

        Cell firstSeries = null, secondSeries = null;
        if (borderType == BorderType.TopBorder)
        {
            // Compares the middle cell of the last edge series with the middle cell of the first
            // body series; 7 columns starting at column 2 give column 5.
            firstSeries = _worksheet.Cells[block.StartRow + differentSeriesCount - 1, block.StartColumn + block.ColumnCount / 2];
            secondSeries = _worksheet.Cells[block.StartRow + differentSeriesCount, block.StartColumn + block.ColumnCount / 2];
        }
        else if (borderType == BorderType.LeftBorder)
        {
            firstSeries = _worksheet.Cells[block.StartRow + block.RowCount / 2, block.StartColumn + differentSeriesCount - 1];
            secondSeries = _worksheet.Cells[block.StartRow + block.RowCount / 2, block.StartColumn + differentSeriesCount];
        }
        else if (borderType == BorderType.BottomBorder)
        {
            firstSeries = _worksheet.Cells[block.EndRow - differentSeriesCount + 1, block.StartColumn + block.ColumnCount / 2];
            secondSeries = _worksheet.Cells[block.EndRow - differentSeriesCount, block.StartColumn + block.ColumnCount / 2];
        }
        else if (borderType == BorderType.RightBorder)
        {
            firstSeries = _worksheet.Cells[block.StartRow + block.RowCount / 2, block.EndColumn - differentSeriesCount + 1];
            secondSeries = _worksheet.Cells[block.StartRow + block.RowCount / 2, block.EndColumn - differentSeriesCount];
        }

        // Ignore if the two cells are the same, except for one border (then this border is the header limit indicator)
        if (SameStyleExceptOneBorder(firstSeries, secondSeries, borderType))
        {
            // When the two cells differ only in the border facing the body, that border marks the
            // edge, so one fewer series is counted; with limit 4 and count 5, this returns 4.
            return differentSeriesCount - 1;
        }

        // Counts beyond the limit are rejected, but only after the border check above has had its
        // chance to reduce them.
        if (differentSeriesCount > seriesLimit)
        {
            return 0;
        }

        return differentSeriesCount;
    }

    private bool SameStyleExceptOneBorder(Cell cell1, Cell cell2, BorderType borderType)
    {
        Style style1 = cell1.GetStyle();

        // A first cell without borders is never treated as a border-only match.
        if (!style1.HasBorders)
        {
            return false;
        }

        Style style2 = cell2.GetStyle();

        // Copies the second cell's line style on that side into the first, so Equals compares
        // everything except that one border.
        style1.Borders[borderType].LineStyle = style2.Borders[borderType].LineStyle;
        style2.Borders[borderType].LineStyle = style2.Borders[borderType].LineStyle;

        return style1.Equals(style2);
    }

    private int DetectDifferentSeriesByFreezePane(Block block, int seriesLimit, BorderType borderType)
    {
        // Applies only when the freeze line falls inside the block and no deeper than the limit; a
        // block starting at row 2 with the freeze value 4 gives 2 header rows.
        if (borderType == BorderType.TopBorder && block.StartRow < _freezePane.Item1 && block.EndRow >= _freezePane.Item1 &&
            _freezePane.Item1 - block.StartRow <= seriesLimit)
        {
            return _freezePane.Item1 - block.StartRow;
        }

        // Same rule for columns; bottom and right edges never use the freeze pane.
        if (borderType == BorderType.LeftBorder && block.StartColumn < _freezePane.Item2 && block.EndColumn >= _freezePane.Item2 &&
            _freezePane.Item2 - block.StartColumn <= seriesLimit)
        {
            return _freezePane.Item2 - block.StartColumn;
        }

        return 0;
    }
}
