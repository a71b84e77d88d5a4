// Replacement for Aspose.Cells (a commercial library that cannot be had here): writing an added chart into NPOI's chart
// model, and turning the series references the exporters give (A1 areas or a table's structured references such as
// "=Table1[[#Totals],[A]:[C]]") into the sheet references a chart part holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.OpenXmlFormats.Dml.Chart;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells.Charts
{
    internal static class ChartWriter
    {
        private const uint CategoryAxisId = 500000001;
        private const uint ValueAxisId = 500000002;

        internal static void Write(Chart chart, XSSFChart npoi)
        {
            var ctChart = npoi.GetCTChart();
            var plotArea = new CT_PlotArea();
            plotArea.AddNewLayout();
            ctChart.plotArea = plotArea;
            // The exploded and 3D pie types are written here as a plain flat pie with no exploded
            // slices, unlike Aspose.Cells, which keeps the 3D and exploded forms.
            var isPie = chart.Type is ChartType.Pie or ChartType.PieExploded or ChartType.Pie3D or ChartType.Pie3DExploded;
            var index = 0u;
            if (isPie)
            {
                var pie = plotArea.AddNewPieChart();
                pie.AddNewVaryColors().val = 1;
                foreach (var series in chart.NSeries)
                {
                    var ser = pie.AddNewSer();
                    ser.AddNewIdx().val = index;
                    ser.AddNewOrder().val = index++;
                    Fill(series, () => ser.AddNewCat(), ser.AddNewVal());
                }
            }
            else
            {
                // Every type that is not a pie becomes a bar or column chart here, so line, area,
                // scatter and other types come out as bars, unlike Aspose.Cells, which writes each
                // chart type as its own kind of chart.
                var bar = plotArea.AddNewBarChart();
                bar.AddNewBarDir().val = chart.Type.ToString().StartsWith("Bar") ? ST_BarDir.bar : ST_BarDir.col;
                bar.AddNewGrouping().val = chart.Type.ToString().Contains("100Percent") ? ST_BarGrouping.percentStacked
                    : chart.Type.ToString().Contains("Stacked") ? ST_BarGrouping.stacked : ST_BarGrouping.clustered;
                bar.AddNewVaryColors().val = 0;
                foreach (var series in chart.NSeries)
                {
                    var ser = bar.AddNewSer();
                    ser.AddNewIdx().val = index;
                    ser.AddNewOrder().val = index++;
                    Fill(series, () => ser.AddNewCat(), ser.AddNewVal());
                }
                bar.AddNewAxId().val = CategoryAxisId;
                bar.AddNewAxId().val = ValueAxisId;
                var horizontal = bar.barDir.val == ST_BarDir.bar;

                var categoryAxis = plotArea.AddNewCatAx();
                categoryAxis.AddNewAxId().val = CategoryAxisId;
                categoryAxis.AddNewScaling().AddNewOrientation().val = chart.CategoryAxis.IsPlotOrderReversed ? ST_Orientation.maxMin : ST_Orientation.minMax;
                categoryAxis.AddNewDelete().val = 0;
                categoryAxis.AddNewAxPos().val = horizontal ? ST_AxPos.l : ST_AxPos.b;
                categoryAxis.AddNewCrossAx().val = ValueAxisId;
                categoryAxis.AddNewCrosses().val = ST_Crosses.autoZero;

                var valueAxis = plotArea.AddNewValAx();
                valueAxis.AddNewAxId().val = ValueAxisId;
                valueAxis.AddNewScaling().AddNewOrientation().val = ST_Orientation.minMax;
                valueAxis.AddNewDelete().val = 0;
                valueAxis.AddNewAxPos().val = horizontal
                    ? chart.CategoryAxis.CrossType == CrossType.Maximum ? ST_AxPos.t : ST_AxPos.b
                    : chart.CategoryAxis.CrossType == CrossType.Maximum ? ST_AxPos.r : ST_AxPos.l;
                valueAxis.AddNewCrossAx().val = CategoryAxisId;
                // Where the value axis crosses the category axis.
                valueAxis.AddNewCrosses().val = chart.CategoryAxis.CrossType == CrossType.Maximum ? ST_Crosses.max : ST_Crosses.autoZero;
            }

            if (chart.ShowLegend)
            {
                var legend = ctChart.legend ?? ctChart.AddNewLegend();
                (legend.legendPos ?? legend.AddNewLegendPos()).val = chart.Legend.Position switch
                {
                    LegendPositionType.Bottom => ST_LegendPos.b,
                    LegendPositionType.Corner => ST_LegendPos.tr,
                    LegendPositionType.Left => ST_LegendPos.l,
                    LegendPositionType.Top => ST_LegendPos.t,
                    _ => ST_LegendPos.r,
                };
            }
            else if (ctChart.IsSetLegend())
            {
                ctChart.unsetLegend();
            }
        }

        private static void Fill(Series series, Func<CT_AxDataSource> categories, CT_NumDataSource values)
        {
            if (series.XValues != null)
            {
                categories().AddNewStrRef().f = series.XValues.TrimStart('=');
            }
            if (series.Values != null)
            {
                values.AddNewNumRef().f = series.Values.TrimStart('=');
            }
        }

        /// <summary>The areas of the series the reference gives: one per row, or one per column when vertical.</summary>
        internal static IEnumerable<string> SplitSeries(Workbook workbook, string area, bool isVertical)
        {
            var reference = ToA1(workbook, area);
            var range = AreaParser.Resolve(workbook, reference, null);
            if (range == null)
            {
                yield return reference;
                yield break;
            }
            var sheet = AreaParser.QuoteSheetName(range.Worksheet.Name);
            if (isVertical)
            {
                for (var column = 0; column < range.ColumnCount; column++)
                {
                    yield return "=" + sheet + "!" + Absolute(range.FirstRow, range.FirstColumn + column, range.FirstRow + range.RowCount - 1, range.FirstColumn + column);
                }
            }
            else
            {
                for (var row = 0; row < range.RowCount; row++)
                {
                    yield return "=" + sheet + "!" + Absolute(range.FirstRow + row, range.FirstColumn, range.FirstRow + row, range.FirstColumn + range.ColumnCount - 1);
                }
            }
        }

        /// <summary>A table's structured reference as an absolute A1 reference ("='Sheet 1'!$B$3:$D$3"); other texts with '='.</summary>
        internal static string ToA1(Workbook workbook, string formula)
        {
            if (formula == null)
            {
                return null;
            }
            var text = formula.TrimStart('=');
            var match = Regex.Match(text, @"^(?<table>[A-Za-z_\\][\w.]*)\[(?<spec>.*)\]$");
            var table = match.Success
                ? workbook.Worksheets.SelectMany(w => w.ListObjects).FirstOrDefault(t => string.Equals(t.DisplayName, match.Groups["table"].Value, StringComparison.OrdinalIgnoreCase))
                : null;
            if (table == null)
            {
                return "=" + text;
            }
            var spec = match.Groups["spec"].Value;
            var items = spec.Contains('[') ? Regex.Matches(spec, @"\[([^\]]*)\]").Select(m => m.Groups[1].Value).ToList() : new List<string> { spec };
            var sections = items.Where(i => i.StartsWith('#')).Select(i => i.ToLowerInvariant()).ToList();
            var columns = items.Where(i => !i.StartsWith('#')).Select(name => table.ListColumns.Items.FindIndex(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
                .Where(i => i >= 0).ToList();
            var data = table.DataRange;
            int firstRow = data.FirstRow, lastRow = data.FirstRow + data.RowCount - 1;
            if (sections.Count > 0 && !sections.Contains("#data"))
            {
                firstRow = int.MaxValue;
                lastRow = int.MinValue;
            }
            foreach (var section in sections)
            {
                var (from, to) = section switch
                {
                    "#headers" => (table.StartRow, table.StartRow),
                    "#totals" => (table.EndRow, table.EndRow),
                    "#all" => (table.StartRow, table.EndRow),
                    _ => (data.FirstRow, data.FirstRow + data.RowCount - 1),
                };
                firstRow = Math.Min(firstRow, from);
                lastRow = Math.Max(lastRow, to);
            }
            var firstColumn = columns.Count > 0 ? table.StartColumn + columns.Min() : table.StartColumn;
            var lastColumn = columns.Count > 0 ? table.StartColumn + columns.Max() : table.EndColumn;
            return "=" + AreaParser.QuoteSheetName(table.Worksheet.Name) + "!" + Absolute(firstRow, firstColumn, lastRow, lastColumn);
        }

        private static string Absolute(int firstRow, int firstColumn, int lastRow, int lastColumn) =>
            "$" + CellsHelper.ColumnIndexToName(firstColumn) + "$" + (firstRow + 1) + ":$" + CellsHelper.ColumnIndexToName(lastColumn) + "$" + (lastRow + 1);
    }
}
