using System.Collections;

namespace BellaTro.RiskFinder.Analysis.Utility;

/// <summary>
/// An two-dimensional array of bits.
/// </summary>
public sealed class BitArray2D
{
    private readonly BitArray _array;
    public readonly int RowCount;
    public readonly int ColumnCount;

    public BitArray2D(int rowCount, int columnCount)
    {
        // Both dimensions are at least 1, so the backing array is never empty.
        RowCount = Math.Max(1, rowCount);
        ColumnCount = Math.Max(1, columnCount);
        _array = new BitArray(RowCount * ColumnCount);
    }

    private BitArray2D(BitArray array, int rowCount, int columnCount)
    {
        _array = array;
        RowCount = rowCount;
        ColumnCount = columnCount;
    }

    /// <summary>
    /// Returns the value of the bit at the specified position.
    /// </summary>
    public bool Get(int r, int c)
    {
        CheckBounds(r, c);
        // Row-major: with 3 columns, (2, 1) maps to bit 7.
        return _array[r * ColumnCount + c];
    }

    /// <summary>
    /// Sets the value of the bit at the specified position.
    /// </summary>
    public bool Set(int r, int c, bool val)
    {
        CheckBounds(r, c);
        return _array[r * ColumnCount + c] = val;
    }

    /// <summary>
    /// Returns or writes the value of the bit at the specified position.
    /// </summary>
    public bool this[int r, int c]
    {
        get => Get(r, c);
        set => Set(r, c, value);
    }

    /// <summary>
    /// Returns the number of set bits using a parallel bit count.
    /// </summary>
    public int Count()
    {
        // https://en.wikipedia.org/wiki/Hamming_weight
        var u = new int[(_array.Count >> 5) + 1];
        _array.CopyTo(u, 0);

        int count = 0;
        // The buffer has one int more than Count / 32. With 40 bits, the mask keeps the low 8 bits
        // of the second int; with 64 bits, the remainder is 0 and the spare third int is cleared.
        u[^1] &= ~(-1 << (_array.Count % 32)); // You dont have to want to count bits after last one

        foreach (var v1 in u)
        {
            var v = v1;

            v -= (v >> 1) & 0x55555555; // works with odd and even bits, reuse input as temporary
            v = (v & 0x33333333) + ((v >> 2) & 0x33333333); // add 4 sequences of bits, based on previous temp
            // The multiply may wrap; the top byte holds the total, at most 32, so the signed shift
            // returns it unchanged.
            v = (((v + (v >> 4)) & 0xF0F0F0F) * 0x1010101) >> 24; // count

            count += v;
        }

        return count;
    }

    /// <summary>
    /// Returns a copy of this array.
    /// </summary>
    public BitArray2D Copy() => new BitArray2D(new BitArray(_array), RowCount, ColumnCount);

    /// <summary>
    /// Inverses the bits in this array.
    /// </summary>
    public void Inverse()
    {
        _array.Not();
    }

    /// <summary>
    /// Intersects the bits in this array with those of another.
    /// </summary>
    public BitArray2D Intersect(BitArray2D array)
    {
        if (array.RowCount != RowCount || array.ColumnCount != ColumnCount)
        {
            throw new ArgumentException("BitArray2D can only be intersected with BitArray2Ds of identical dimensions.");
        }

        // BitArray.And works in place, so this array is copied first and neither operand changes.
        return new BitArray2D(new BitArray(_array).And(array._array), RowCount, ColumnCount);
    }

    private void CheckBounds(int r, int c)
    {
        if (r < 0 || r >= RowCount)
        {
            throw new IndexOutOfRangeException();
        }

        if (c < 0 || c >= ColumnCount)
        {
            throw new IndexOutOfRangeException();
        }
    }
}
