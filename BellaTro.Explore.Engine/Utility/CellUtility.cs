/*
 * Converts between A1-style address strings and Aspose CellArea values.
 */
using System;
using System.Linq;
using Aspose.Cells;

namespace BellaTro.Explore.Engine.Utility;

public static class CellUtility
{
    public static CellArea GetCellArea(string address)
    {
        string[] parts;
        // A single cell "B2" is used as both corners. "A1:C3" splits into its two corners, and
        // only the first two parts are used.
        if (address.Contains(':'))
        {
            parts = address.Split(':');
        }
        else
        {
            parts = [address, address];
        }
        return CellArea.CreateCellArea(parts[0], parts[1]);
    }

    /// <summary>
    /// Indices are zero-based, as Aspose's CellIndexToName expects, so (0, 0, 2, 1) gives "A1:B3".
    /// Equal corners collapse to one cell, so (1, 1, 1, 1) gives "B2".
    /// </summary>
    public static string GetCellAddress(int firstRow, int firstCol, int lastRow, int lastCol)
    {
        var firstCell = Aspose.Cells.CellsHelper.CellIndexToName(firstRow, firstCol);
        var lastCell = Aspose.Cells.CellsHelper.CellIndexToName(lastRow, lastCol);

        if (firstCell == lastCell)
        {
            return firstCell;
        }

        return $"{firstCell}:{lastCell}";
    }

    public static string GetCellAddress(CellArea cellArea)
    {
        return CellUtility.GetCellAddress(cellArea.StartRow, cellArea.StartColumn, cellArea.EndRow, cellArea.EndColumn);
    }
}
