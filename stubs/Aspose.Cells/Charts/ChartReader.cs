// Replacement for Aspose.Cells (a commercial library that cannot be had here): reading a chart part (DrawingML chart,
// or the chartex part of the charts Excel 2016 added: histogram, box and whisker, waterfall, funnel, treemap,
// sunburst, map) into the kind of the chart, its series, title and pivot source.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aspose.Cells.Drawing;
using static Aspose.Cells.Drawing.PartXml;

namespace Aspose.Cells.Charts
{
    internal sealed class ChartData
    {
        internal ChartType Type = ChartType.Column;
        internal readonly List<Series> Series = new();
        internal bool TitleVisible;
        internal string TitleText;
        internal string TitleLink;
        internal string PivotSource;
        internal bool HasLegend;
    }

    internal static class ChartReader
    {
        internal static ChartData ReadChart(XElement chartSpace)
        {
            var data = new ChartData();
            var chart = chartSpace.Element(C + "chart");
            var pivot = chartSpace.Element(C + "pivotSource")?.Element(C + "name")?.Value;
            if (!string.IsNullOrEmpty(pivot))
            {
                // "[Book1.xlsx]Sheet1!PivotTable1": the part after the file name.
                data.PivotSource = pivot.Contains(']') ? pivot.Substring(pivot.IndexOf(']') + 1) : pivot;
            }
            var title = chart?.Element(C + "title");
            data.TitleVisible = title != null && chart.Val(C + "autoTitleDeleted") != "1";
            ReadTitle(title?.Element(C + "tx"), C, data);
            data.HasLegend = chart?.Element(C + "legend") != null;

            var groups = chart?.Element(C + "plotArea")?.Elements().Where(e => e.Name.Namespace == C && e.Name.LocalName.EndsWith("Chart")).ToList()
                ?? new List<XElement>();
            var hasBar = groups.Any(g => g.Name.LocalName == "barChart");
            var first = true;
            foreach (var group in groups)
            {
                var series = group.Elements(C + "ser").ToList();
                var type = TypeOf(group, series, hasBar);
                if (first)
                {
                    data.Type = type;
                    first = false;
                }
                foreach (var ser in series)
                {
                    data.Series.Add(ReadSeries(ser, type));
                }
            }
            // The volume bars of a stock chart belong to the stock chart.
            if (groups.Any(g => g.Name.LocalName == "stockChart"))
            {
                data.Type = TypeOf(groups.First(g => g.Name.LocalName == "stockChart"), groups.First(g => g.Name.LocalName == "stockChart").Elements(C + "ser").ToList(), hasBar);
                foreach (var series in data.Series)
                {
                    series.Type = data.Type;
                }
            }
            return data;
        }

        private static Series ReadSeries(XElement ser, ChartType type)
        {
            var series = new Series { Type = type };
            var tx = ser.Element(C + "tx");
            var nameRef = tx?.Element(C + "strRef");
            if (nameRef != null)
            {
                series.NameValue = "=" + nameRef.Element(C + "f")?.Value;
                series.DisplayNameValue = nameRef.Descendants(C + "v").FirstOrDefault()?.Value;
            }
            else if (tx?.Element(C + "v") != null)
            {
                series.NameValue = tx.Element(C + "v").Value;
                series.DisplayNameValue = series.NameValue;
            }
            series.DisplayNameValue ??= "Series" + (ser.Element(C + "idx").Int("val") + 1);
            series.ValuesValue = DataSource(ser.Element(C + "val") ?? ser.Element(C + "yVal"));
            series.XValuesValue = DataSource(ser.Element(C + "cat") ?? ser.Element(C + "xVal"));
            return series;
        }

        /// <summary>"=" + the formula of a data source, or "{v1,v2,...}" for literal values; null when absent.</summary>
        private static string DataSource(XElement source)
        {
            if (source == null)
            {
                return null;
            }
            var formula = source.Descendants(C + "f").FirstOrDefault()?.Value;
            if (formula != null)
            {
                return "=" + formula;
            }
            var literal = source.Elements().FirstOrDefault(e => e.Name.LocalName is "numLit" or "strLit");
            return literal == null ? null : "{" + string.Join(",", literal.Elements(C + "pt").Select(p => p.Element(C + "v")?.Value)) + "}";
        }

        private static void ReadTitle(XElement tx, XNamespace ns, ChartData data)
        {
            if (tx == null)
            {
                return;
            }
            var reference = tx.Descendants(ns + "f").FirstOrDefault();
            if (reference != null)
            {
                data.TitleLink = "=" + reference.Value;
                data.TitleText = tx.Descendants(ns + "v").FirstOrDefault()?.Value;
                return;
            }
            var paragraphs = tx.Descendants(A + "p").Select(p => string.Concat(p.Descendants(A + "t").Select(t => t.Value)));
            var text = string.Join("\n", paragraphs);
            data.TitleText = text.Length > 0 ? text : tx.Descendants(ns + "v").FirstOrDefault()?.Value;
        }

        private static ChartType TypeOf(XElement group, List<XElement> series, bool hasBar)
        {
            var grouping = group.Val(C + "grouping") ?? "standard";
            var stacked = grouping == "stacked";
            var percent = grouping == "percentStacked";
            var markers = series.Any(s => s.Element(C + "marker")?.Val(C + "symbol") != "none")
                          && group.Val(C + "marker") != "0";
            var exploded = series.Any(s => s.Element(C + "explosion").Int("val") > 0);
            switch (group.Name.LocalName)
            {
                case "barChart":
                {
                    var bar = group.Val(C + "barDir") == "bar";
                    if (bar)
                    {
                        return stacked ? ChartType.BarStacked : percent ? ChartType.Bar100PercentStacked : ChartType.Bar;
                    }
                    return stacked ? ChartType.ColumnStacked : percent ? ChartType.Column100PercentStacked : ChartType.Column;
                }
                case "bar3DChart":
                {
                    var bar = group.Val(C + "barDir") == "bar";
                    var shape = series.Select(s => s.Val(C + "shape")).FirstOrDefault(v => v != null) ?? group.Val(C + "shape") ?? "box";
                    return (bar, shape, grouping) switch
                    {
                        (false, "cylinder", "standard") => ChartType.CylindricalColumn3D,
                        (false, "cylinder", "stacked") => ChartType.CylinderStacked,
                        (false, "cylinder", "percentStacked") => ChartType.Cylinder100PercentStacked,
                        (false, "cylinder", _) => ChartType.Cylinder,
                        (false, "cone" or "coneToMax", "standard") => ChartType.ConicalColumn3D,
                        (false, "cone" or "coneToMax", "stacked") => ChartType.ConeStacked,
                        (false, "cone" or "coneToMax", "percentStacked") => ChartType.Cone100PercentStacked,
                        (false, "cone" or "coneToMax", _) => ChartType.Cone,
                        (false, "pyramid" or "pyramidToMax", "standard") => ChartType.PyramidColumn3D,
                        (false, "pyramid" or "pyramidToMax", "stacked") => ChartType.PyramidStacked,
                        (false, "pyramid" or "pyramidToMax", "percentStacked") => ChartType.Pyramid100PercentStacked,
                        (false, "pyramid" or "pyramidToMax", _) => ChartType.Pyramid,
                        (false, _, "standard") => ChartType.Column3D,
                        (false, _, "stacked") => ChartType.Column3DStacked,
                        (false, _, "percentStacked") => ChartType.Column3D100PercentStacked,
                        (false, _, _) => ChartType.Column3DClustered,
                        (true, "cylinder", "stacked") => ChartType.CylindricalBarStacked,
                        (true, "cylinder", "percentStacked") => ChartType.CylindricalBar100PercentStacked,
                        (true, "cylinder", _) => ChartType.CylindricalBar,
                        (true, "cone" or "coneToMax", "stacked") => ChartType.ConicalBarStacked,
                        (true, "cone" or "coneToMax", "percentStacked") => ChartType.ConicalBar100PercentStacked,
                        (true, "cone" or "coneToMax", _) => ChartType.ConicalBar,
                        (true, "pyramid" or "pyramidToMax", "stacked") => ChartType.PyramidBarStacked,
                        (true, "pyramid" or "pyramidToMax", "percentStacked") => ChartType.PyramidBar100PercentStacked,
                        (true, "pyramid" or "pyramidToMax", _) => ChartType.PyramidBar,
                        (true, _, "stacked") => ChartType.Bar3DStacked,
                        (true, _, "percentStacked") => ChartType.Bar3D100PercentStacked,
                        _ => ChartType.Bar3DClustered,
                    };
                }
                case "lineChart":
                    return (stacked, percent, markers) switch
                    {
                        (true, _, true) => ChartType.LineStackedWithDataMarkers,
                        (true, _, false) => ChartType.LineStacked,
                        (_, true, true) => ChartType.Line100PercentStackedWithDataMarkers,
                        (_, true, false) => ChartType.Line100PercentStacked,
                        (_, _, true) => ChartType.LineWithDataMarkers,
                        _ => ChartType.Line,
                    };
                case "line3DChart":
                    return ChartType.Line3D;
                case "pieChart":
                    return exploded ? ChartType.PieExploded : ChartType.Pie;
                case "pie3DChart":
                    return exploded ? ChartType.Pie3DExploded : ChartType.Pie3D;
                case "ofPieChart":
                    return group.Val(C + "ofPieType") == "bar" ? ChartType.PieBar : ChartType.PiePie;
                case "doughnutChart":
                    return exploded ? ChartType.DoughnutExploded : ChartType.Doughnut;
                case "areaChart":
                    return stacked ? ChartType.AreaStacked : percent ? ChartType.Area100PercentStacked : ChartType.Area;
                case "area3DChart":
                    return stacked ? ChartType.Area3DStacked : percent ? ChartType.Area3D100PercentStacked : ChartType.Area3D;
                case "scatterChart":
                {
                    var style = group.Val(C + "scatterStyle") ?? "marker";
                    var noLine = series.All(s => s.Element(C + "spPr")?.Element(A + "ln")?.Element(A + "noFill") != null);
                    if (style == "marker" || noLine)
                    {
                        return ChartType.Scatter;
                    }
                    var smooth = style.StartsWith("smooth") || series.Any(s => s.Val(C + "smooth") == "1");
                    return (smooth, markers) switch
                    {
                        (true, true) => ChartType.ScatterConnectedByCurvesWithDataMarker,
                        (true, false) => ChartType.ScatterConnectedByCurvesWithoutDataMarker,
                        (false, true) => ChartType.ScatterConnectedByLinesWithDataMarker,
                        _ => ChartType.ScatterConnectedByLinesWithoutDataMarker,
                    };
                }
                case "bubbleChart":
                    return group.Val(C + "bubble3D") == "1" || series.Any(s => s.Val(C + "bubble3D") == "1") ? ChartType.Bubble3D : ChartType.Bubble;
                case "radarChart":
                    return group.Val(C + "radarStyle") switch
                    {
                        "filled" => ChartType.RadarFilled,
                        "marker" when markers => ChartType.RadarWithDataMarkers,
                        _ => ChartType.Radar,
                    };
                case "surfaceChart":
                    return group.Val(C + "wireframe") == "1" ? ChartType.SurfaceContourWireframe : ChartType.SurfaceContour;
                case "surface3DChart":
                    return group.Val(C + "wireframe") == "1" ? ChartType.SurfaceWireframe3D : ChartType.Surface3D;
                case "stockChart":
                    return (hasBar, series.Count >= 4) switch
                    {
                        (true, true) => ChartType.StockVolumeOpenHighLowClose,
                        (true, false) => ChartType.StockVolumeHighLowClose,
                        (false, true) => ChartType.StockOpenHighLowClose,
                        _ => ChartType.StockHighLowClose,
                    };
                default:
                    return ChartType.Column;
            }
        }

        /// <summary>
        /// The charts of an .xls sheet as NPOI reads them from the chart records: the kind, title and series with their
        /// references; the chart's position (points, fixed 16.16) gives its cells.
        /// </summary>
        internal static List<Chart> ReadHssf(Worksheet worksheet, NPOI.HSSF.UserModel.HSSFSheet sheet)
        {
            var result = new List<Chart>();
            NPOI.HSSF.UserModel.HSSFChart[] charts;
            try
            {
                charts = NPOI.HSSF.UserModel.HSSFChart.GetSheetCharts(sheet);
            }
            catch (System.Exception)
            {
                return result;
            }
            var workbook = (NPOI.HSSF.UserModel.HSSFWorkbook)sheet.Workbook;
            string Reference(NPOI.HSSF.Record.Chart.LinkedDataRecord link)
            {
                var ptgs = link?.FormulaOfLink;
                return ptgs == null || ptgs.Length == 0 ? null : "=" + NPOI.HSSF.Model.HSSFFormulaParser.ToFormulaString(workbook, ptgs);
            }
            foreach (var chart in charts)
            {
                // Only area, line, pie and scatter charts keep their kind when read from an .xls
                // file; every other kind, such as bar, 3-D, doughnut, radar or stock, is reported
                // as Column here, whereas Aspose.Cells reads the chart's own type from .xls files.
                var data = new ChartData
                {
                    Type = chart.Type switch
                    {
                        NPOI.HSSF.UserModel.HSSFChartType.Area => ChartType.Area,
                        NPOI.HSSF.UserModel.HSSFChartType.Line => ChartType.Line,
                        NPOI.HSSF.UserModel.HSSFChartType.Pie => ChartType.Pie,
                        NPOI.HSSF.UserModel.HSSFChartType.Scatter => ChartType.Scatter,
                        _ => ChartType.Column,
                    },
                    TitleText = chart.ChartTitle,
                    TitleVisible = !string.IsNullOrEmpty(chart.ChartTitle),
                };
                foreach (var ser in chart.Series ?? System.Array.Empty<NPOI.HSSF.UserModel.HSSFChart.HSSFSeries>())
                {
                    var name = Reference(ser.GetDataName());
                    data.Series.Add(new Series
                    {
                        Type = data.Type,
                        NameValue = name ?? ser.SeriesTitle,
                        DisplayNameValue = ser.SeriesTitle ?? "Series" + (data.Series.Count + 1),
                        ValuesValue = Reference(ser.GetDataValues()),
                        XValuesValue = Reference(ser.GetDataCategoryLabels()),
                    });
                }
                const double emuPerPoint = 12700;
                var x = (long)(chart.ChartX / 65536.0 * emuPerPoint);
                var y = (long)(chart.ChartY / 65536.0 * emuPerPoint);
                var width = (long)(chart.ChartWidth / 65536.0 * emuPerPoint);
                var height = (long)(chart.ChartHeight / 65536.0 * emuPerPoint);
                var start = DrawingReader.Locate(sheet, 0, 0, x, y);
                var end = DrawingReader.Locate(sheet, 0, 0, x + width, y + height);
                var shape = new ChartShape(worksheet)
                {
                    Name = "Chart " + (result.Count + 1),
                    UpperLeftRow = start.Row,
                    UpperLeftColumn = start.Column,
                    LowerRightRow = end.Row,
                    LowerRightColumn = end.Column,
                    WidthEmu = width,
                    HeightEmu = height,
                };
                result.Add(new Chart(worksheet, shape, data));
            }
            return result;
        }

        /// <summary>A chartex part (cx:chartSpace).</summary>
        internal static ChartData ReadChartEx(XElement chartSpace)
        {
            var data = new ChartData();
            var chart = chartSpace.Element(Cx + "chart");
            var title = chart?.Element(Cx + "title");
            data.TitleVisible = title != null;
            ReadTitle(title?.Element(Cx + "tx"), Cx, data);
            data.HasLegend = chart?.Element(Cx + "legend") != null;
            var sources = chartSpace.Element(Cx + "chartData")?.Elements(Cx + "data").ToDictionary(d => d.Attr("id") ?? "", d => d)
                ?? new Dictionary<string, XElement>();
            var series = chart?.Element(Cx + "plotArea")?.Element(Cx + "plotAreaRegion")?.Elements(Cx + "series").ToList() ?? new List<XElement>();
            var first = true;
            foreach (var ser in series)
            {
                var type = ser.Attr("layoutId") switch
                {
                    "boxWhisker" => ChartType.BoxWhisker,
                    "clusteredColumn" => ChartType.Histogram,
                    "paretoLine" => ChartType.ParetoLine,
                    "funnel" => ChartType.Funnel,
                    "regionMap" => ChartType.Map,
                    "sunburst" => ChartType.Sunburst,
                    "treemap" => ChartType.Treemap,
                    "waterfall" => ChartType.Waterfall,
                    _ => ChartType.Column,
                };
                if (first)
                {
                    data.Type = type;
                    first = false;
                }
                // A pareto line belongs to its histogram.
                if (type == ChartType.ParetoLine && data.Type == ChartType.Histogram)
                {
                    data.Type = ChartType.ParetoLine;
                    foreach (var s in data.Series)
                    {
                        s.Type = ChartType.ParetoLine;
                    }
                    continue;
                }
                var item = new Series { Type = type };
                var name = ser.Element(Cx + "tx")?.Element(Cx + "txData");
                if (name?.Element(Cx + "f") != null)
                {
                    item.NameValue = "=" + name.Element(Cx + "f").Value;
                    item.DisplayNameValue = name.Element(Cx + "v")?.Value;
                }
                else if (name?.Element(Cx + "v") != null)
                {
                    item.NameValue = name.Element(Cx + "v").Value;
                    item.DisplayNameValue = item.NameValue;
                }
                item.DisplayNameValue ??= "Series" + (data.Series.Count + 1);
                if (sources.TryGetValue(ser.Element(Cx + "dataId").Attr("val") ?? "", out var source))
                {
                    var values = source.Elements(Cx + "numDim").FirstOrDefault(d => d.Attr("type") is "val" or "size")?.Element(Cx + "f")?.Value;
                    var categories = source.Elements(Cx + "strDim").FirstOrDefault(d => d.Attr("type") == "cat")?.Element(Cx + "f")?.Value
                                     ?? source.Elements(Cx + "numDim").FirstOrDefault(d => d.Attr("type") == "cat")?.Element(Cx + "f")?.Value;
                    item.ValuesValue = values != null ? "=" + values : null;
                    item.XValuesValue = categories != null ? "=" + categories : null;
                }
                data.Series.Add(item);
            }
            return data;
        }
    }
}
