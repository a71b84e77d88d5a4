/*
 * Rebuilds a chart's data ranges as one formula string. The constructor walks every series of the
 * Aspose chart and parses its name, X values and values. Each cell, range or named-range reference
 * becomes a sheet and a cell area, and these are merged per file and sheet into sets of row and
 * column indices. ToString then turns each sheet's index sets into absolute ranges, joined with
 * ';' behind a leading '='.
 */
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using Aspose.Cells.Charts;
using BellaTro.Explore.Engine.Extensions;
using XLParser;

namespace BellaTro.Explore.Engine.Utility;

public class ChartDataRangeExtractor
{
    private readonly Chart _chart;
    /// <summary>
    /// Holds one entry per distinct file and sheet pair, kept in first-seen order, which is the
    /// order ToString emits them.
    /// </summary>
    private readonly List<ChartDataRange> _ranges = new();

    public ChartDataRangeExtractor(Chart chart)
    {
        _chart = chart;

        foreach (Series series in _chart.NSeries)
        {
            AddRange(series.Name);
            AddRange(series.XValues);
            AddRange(series.Values);
        }
    }

    private void AddRange(string nameFormula)
    {
        // Literal values and empty strings carry no references, so only strings starting with '='
        // are parsed.
        if (string.IsNullOrEmpty(nameFormula) || !nameFormula.StartsWith('='))
        {
            return;
        }

        FormulaAnalyzer analyzer = new(nameFormula);
        IEnumerable<ParserReference> references = analyzer.ParserReferences();
        foreach (ParserReference reference in references)
        {
            GetLocation(reference, out string file, out string worksheet, out CellArea? cellArea);
            // References of other types, and names the workbook cannot resolve, leave worksheet
            // null and are dropped here.
            if (worksheet != null && cellArea != null)
            {
                ProcessRange(file, worksheet, cellArea.Value);
            }
        }
    }

    private void GetLocation(ParserReference reference, out string file, out string worksheet, out CellArea? cellArea)
    {
        file = null;
        worksheet = null;
        cellArea = null;

        switch (reference.ReferenceType)
        {
            case ReferenceType.Cell:
            case ReferenceType.CellRange:
            case ReferenceType.HorizontalRange:
            case ReferenceType.VerticalRange:
                worksheet = reference.Worksheet;
                cellArea = CellArea.CreateCellArea(reference.MinLocation, reference.MaxLocation);
                break;
            case ReferenceType.UserDefinedName:
                // The name is looked up as given first and, failing that, by the reference's
                // location string.
                Aspose.Cells.Range range = _chart.Worksheet.Workbook.Worksheets.GetRangeByName(reference.Name) ?? _chart.Worksheet.Workbook.Worksheets.GetRangeByName(reference.LocationString);
                if (range != null)
                {
                    worksheet = range.Worksheet.Name;
                    cellArea = CellUtility.GetCellArea(range.Address);
                }
                break;
        }

        // An external reference gets a "[file]" prefix, with the path placed in front when there
        // is one. GenerateString then puts this before the sheet name.
        if (!string.IsNullOrEmpty(reference.FileName))
        {
            file = $"[{reference.FileName}]";
            if (!string.IsNullOrEmpty(reference.FilePath))
            {
                file = reference.FilePath + file;
            }
        }
    }

    private void ProcessRange(string file, string worksheet, CellArea cellArea)
    {
        // Rows and columns are pooled per sheet, not per range: A1:A3 and C5 on one sheet leave
        // rows {0, 1, 2, 4} and columns {0, 2}.
        var range = _ranges.Find(x => x.File == file && x.Worksheet == worksheet);

        if (range == null)
        {
            range = new(file, worksheet);
            _ranges.Add(range);
        }

        for (int row = cellArea.StartRow; row <= cellArea.EndRow; row++)
        {
            range.Rows.Add(row);
        }

        for (int col = cellArea.StartColumn; col <= cellArea.EndColumn; col++)
        {
            range.Columns.Add(col);
        }
    }

    /// <summary>
    /// With no ranges found, the result is just "=".
    /// </summary>
    public override string ToString()
    {
        IEnumerable<string> ranges = _ranges.SelectMany(x => x.GetResult());
        string joined = string.Join(';', ranges);
        return $"={joined}";
    }

    private class ChartDataRange
    {
        public string File { get; }
        public string Worksheet { get; }
        public SortedSet<int> Rows { get; }
        public SortedSet<int> Columns { get; }

        public ChartDataRange(string file, string worksheet)
        {
            File = file;
            Worksheet = worksheet;
            Rows = new SortedSet<int>();
            Columns = new SortedSet<int>();
        }

        /// <summary>
        /// Emits one range for every pair of a row run and a column run, so the rows and columns of
        /// all ranges on a sheet are crossed together.
        /// </summary>
        public IEnumerable<string> GetResult()
        {
            var rowRanges = Rows.GetConsecutiveRanges();
            var colRanges = Columns.GetConsecutiveRanges();

            foreach ((int row1, int row2) in rowRanges)
            {
                foreach ((int col1, int col2) in colRanges)
                {
                    yield return GenerateString(row1, row2, col1, col2);
                }
            }
        }

        private string GenerateString(int row1, int row2, int col1, int col2)
        {
            // A local sheet is quoted only when its name needs it. An external one is always
            // quoted, with the file part inside the quotes.
            string sheet = File == null ? RegexHelper.GetQuotedSheetName(Worksheet) : $"'{File}{Worksheet}'";
            // Row and column indices are zero-based, so row 0, column 0 is written as $A$1.
            return $"{sheet}!${CellsHelper.ColumnIndexToName(col1)}${CellsHelper.RowIndexToName(row1)}:" +
                $"${CellsHelper.ColumnIndexToName(col2)}${CellsHelper.RowIndexToName(row2)}";
        }
    }
}
