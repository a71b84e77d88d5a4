using System.Collections;

namespace BellaTro.SourceInspector.Analysis.Utility;

/// <summary>
/// Simple class to represent a two-dimensional bit array as one-dimesional bit array.
/// </summary>
public sealed class BitArray2D
{
    private readonly BitArray _array;
    public readonly int RowCount;
    public readonly int ColumnCount;

    /// <summary>
    /// Initializes a new instance of <see cref="BitArray2D"/> class.
    /// </summary>
    /// <param name="rowCount">Number of rows</param>
    /// <param name="columnCount">Number of columns</param>
    public BitArray2D(int rowCount, int columnCount)
    {
        // Clamped to at least 1 so an empty size still allocates a usable grid.
        RowCount = Math.Max(1, rowCount);
        ColumnCount = Math.Max(1, columnCount);
        // Row-major layout: bit r * ColumnCount + c. In a 3-column grid, cell (2,1) is bit 7.
        // RowCount * ColumnCount must fit in an int.
        _array = new BitArray(RowCount * ColumnCount);
    }

    /// <summary>
    /// Gets a value indicating whether to mark a bit in a 2D array.
    /// </summary>
    /// <param name="r">Row</param>
    /// <param name="c">Column</param>
    public bool Get(int r, int c)
    {
        CheckBounds(r, c);
        return _array[(r * ColumnCount) + c];
    }

    /// <summary>
    /// Sets a boolean value in a 2D bit array.
    /// </summary>
    /// <param name="r">Row</param>
    /// <param name="c">Column</param>
    /// <param name="val">Boolean value</param>
    public bool Set(int r, int c, bool val)
    {
        CheckBounds(r, c);
        // Returns the assigned value so the call can be used as an expression.
        return _array[(r * ColumnCount) + c] = val;
    }

    public bool this[int r, int c]
    {
        get => Get(r, c);
        set => Set(r, c, value);
    }

    /// <summary>
    /// Each index is checked against its own dimension, because an out-of-range column would
    /// otherwise land on a bit of the neighbouring row.
    /// </summary>
    private void CheckBounds(int r, int c)
    {
        if (r < 0 || r >= RowCount)
            throw new IndexOutOfRangeException();
        if (c < 0 || c >= ColumnCount)
            throw new IndexOutOfRangeException();
    }
}
