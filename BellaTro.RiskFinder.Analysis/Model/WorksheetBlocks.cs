/*
 * Gives each worksheet cell a lookup to the Block that covers it, on a grid sized by the worksheet
 * dimensions, and also exposes the blocks as a read-only list. SetBlocks must run before Count,
 * the indexer or enumeration, since the list is null until then. Where blocks overlap, the later
 * block in the list owns the shared cells.
 */
using System.Collections;
using Aspose.Cells;

namespace BellaTro.RiskFinder.Analysis.Model;

public class WorksheetBlocks : IReadOnlyList<Block>
{
    private readonly Block[,] _lookup;
    private List<Block> _blocks;

    public WorksheetBlocks(CellRange worksheetDimensions)
    {
        _lookup = new Block[worksheetDimensions.RowCount, worksheetDimensions.ColumnCount];
    }

    public void SetBlocks(List<Block> blocks)
    {
        _blocks = blocks;
        foreach (var block in blocks)
        {
            // Cell coordinates are clamped to the last valid row and column index, so blocks
            // reaching past the grid are cut off.
            foreach (var (row, column) in block.GetCells(_lookup.GetLength(0) - 1, _lookup.GetLength(1) - 1))
                _lookup[row, column] = block;
        }
    }

    public Block Get(int row, int column)
    {
        // Cells past the grid, and cells no block covers, both give null.
        if (row >= _lookup.GetLength(0) || column >= _lookup.GetLength(1))
            return null;
        return _lookup[row, column];
    }

    public Block Get(string cellAddress)
    {
        CellsHelper.CellNameToIndex(cellAddress, out var row, out var column);
        return Get(row, column);
    }

    public IEnumerable<Block> Get(CellRange cellRange)
    {
        // Yields one entry per covered cell, so a block covering several cells appears several
        // times.
        return cellRange.GetCells(_lookup.GetLength(0) - 1, _lookup.GetLength(1) - 1).Select(cell => Get(cell.Row, cell.Column))
            .Where(block => block != null);
    }

    public int Count => _blocks.Count;
    public Block this[int index] => _blocks[index];

    public IEnumerator<Block> GetEnumerator()
    {
        return _blocks.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _blocks.GetEnumerator();
    }
}
