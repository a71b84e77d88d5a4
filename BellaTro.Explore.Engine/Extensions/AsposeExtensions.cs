using System.Collections.Generic;
using System.IO;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using Range = Aspose.Cells.Range;
using BellaTro.Explore.Engine.Utility;

namespace BellaTro.Explore.Engine.Extensions;

public static class AsposeExtensions
{
  public static string GetCellRange(this Shape i)
  {
    return CellUtility.GetCellAddress(i.UpperLeftRow, i.UpperLeftColumn, i.LowerRightRow, i.LowerRightColumn);
  }

  public static byte[]? GetBytes(this Shape i)
  {
    byte[]? data;
    // Only shapes with positive size and an area under 250,000 are rendered; 500 by 500 is skipped
    // and returns null.
    if (i.Width > 0 && i.Height > 0 && i.Width * i.Height < 250_000)
    {
      using (var stream = new MemoryStream())
      {
#pragma warning disable CA1416
        i.ToImage(stream, new ImageOrPrintOptions { ImageType = ImageType.Png });
        data = stream.ToArray();
      }
    }
    else
    {
      // Skip too large images
      return null;
    }

    return data;
  }

  /// <summary>
  /// Aspose equivalent of the VBA function .Range(Cells(row1, col1), Cells(row2, col2))
  /// </summary>
  /// <param name="row1">The top left row</param>
  /// <param name="col1">The top left column</param>
  /// <param name="row2">The bottom right row</param>
  /// <param name="col2">The bottom right column</param>
  public static Range CellRange(this Worksheet i, int row1, int col1, int row2, int col2)
  {
    // Bounds are inclusive: rows 2 to 4 give a count of 3.
    int rowCount = row2 - row1 + 1;
    int colCount = col2 - col1 + 1;
    return i.Cells.CreateRange(row1, col1, rowCount, colCount);
  }

  public static List<string?> GetValues(this Range i, int? maxLength = null)
  {
    var list = new List<string?>();
    for (var i1 = 0; i1 < i.RowCount; i1++)
    for (var j = 0; j < i.ColumnCount; j++)
    {
      // After maxLength values an ellipsis is added, so the list holds up to maxLength + 1
      // entries; a limit of 0 gives only "...".
      if (maxLength != null && list.Count == maxLength)
      {
        list.Add("...");
        return list;
      }
      // Empty cells add null, keeping row-major positions.
      var cell = i.GetCellOrNull(i1, j);
      var val = cell?.StringValue;
      list.Add(val);
    }
    return list;
  }
}
