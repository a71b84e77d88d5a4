/*
 * Turns every chart in an Aspose.Cells workbook into the model's Chart objects, grouped by the
 * name of the worksheet that holds each chart. GetObjects walks the worksheets and their charts
 * and passes each chart to GenerateChart. GenerateChart fills one Chart by calling helpers for the
 * category, subtype label, title, data source, series and a PNG image. GetChartType and
 * GetChartSubtype both check IsComboChart first, so a chart whose series mix types becomes Combo
 * with the label "Custom Combination", whatever its own type. An unmapped chart type stops the
 * whole scan, while a failed data-source extraction or image render only leaves that field null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Cells;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;

namespace BellaTro.Explore.Engine.Objects
{
    /// <summary>
    /// Its only state is the workbook given to the constructor, so GetObjects can be called more
    /// than once; each call reads and renders every chart again.
    /// </summary>
    public class ChartGenerator
    {
        /// <summary>
        /// Read by GetObjects for its worksheets and by GetChartDataSource for the workbook's file
        /// name.
        /// </summary>
        private readonly Workbook _workbook;

        /// <summary>
        /// The workbook is stored without a null check, so a null argument only fails later, with a
        /// NullReferenceException when GetObjects reads its Worksheets.
        /// </summary>
        public ChartGenerator(Workbook i)
        {
            _workbook = i;
        }

        /// <summary>
        /// Worksheets are visited in collection order, and within a sheet the charts are too, so
        /// entries under one key keep the sheet's chart order. The first chart that throws ends the
        /// call, and no partial lookup is returned.
        /// </summary>
        public MultiLookup<string, Chart> GetObjects()
        {
            var multiLookup = new MultiLookup<string, Chart>();
            foreach (var worksheet in _workbook.Worksheets)
            {
                var charts = worksheet.Charts;
                foreach (Aspose.Cells.Charts.Chart chart in charts)
                {
                    try
                    {
                        // GenerateChart throws ArgumentOutOfRangeException for a chart type that
                        // GetChartType has no case for, and it can also pass on exceptions from
                        // the Aspose calls it makes.
                        multiLookup.Add(worksheet.Name, GenerateChart(chart));
                    }
                    catch (Exception e)
                    {
                        // The chart's location is stored in the exception's Data under
                        // "ErrorMessage", for example "Error at chart Sheet1!Chart 1". The bare
                        // throw then rethrows the same exception with its original stack trace, so
                        // callers see both the root cause and where it happened.
                        e.Data["ErrorMessage"] = "Error at chart " + worksheet.Name + "!" + chart.Name;
                        throw;
                    }
                }
            }

            return multiLookup;
        }

        /// <summary>
        /// The category is computed once and used for both Type and Series, because GetChartSeries
        /// uses it to decide whether to fill X values.
        /// </summary>
        private Chart GenerateChart(Aspose.Cells.Charts.Chart i)
        {
            var chartType = GetChartType(i);
            // A chart on a chart sheet is not placed over cells, so CellRange is null there.
            // Series is turned into a list at once because GetChartSeries is a lazy iterator.
            // AxisLabels comes from the series collection's CategoryData. IsPivotChart is true
            // only when PivotSource is set, and Bytes can be null.
            return new Chart
            {
                Worksheet = i.Worksheet.Name,
                CellRange = i.Worksheet.Type == SheetType.Chart ? (string?) null : i.ChartObject.GetCellRange(),
                Name = i.Name,
                Type = chartType,
                Subtype = GetChartSubtype(i),
                Title = GetChartTitle(i),
                DataSource = GetChartDataSource(i),
                Series = GetChartSeries(i, chartType).ToList(),
                AxisLabels = i.NSeries.CategoryData,
                IsPivotChart = i.PivotSource != null,
                Bytes = GetChartImage(i)
            };
        }

        /// <summary>
        /// A hidden title gives null even when the title holds text, so consumers cannot tell a
        /// hidden title from a missing one.
        /// </summary>
        private string GetChartTitle(Aspose.Cells.Charts.Chart i)
        {
            return i.Title.IsVisible ? i.Title.Text : null;
        }

        /// <summary>
        /// Maps Aspose's detailed chart types onto the model's broader categories, for example
        /// every stacked, 3-D, cylinder, cone and pyramid column variant to Column. The combo check
        /// comes first, so a chart with one Column series and one Line series returns Combo before
        /// its own Type is looked at.
        /// </summary>
        private ChartType GetChartType(Aspose.Cells.Charts.Chart i)
        {
            if (IsComboChart(i))
            {
                return ChartType.Combo;
            }

            switch (i.Type)
            {
                case Aspose.Cells.Charts.ChartType.Column:
                case Aspose.Cells.Charts.ChartType.ColumnStacked:
                case Aspose.Cells.Charts.ChartType.Column100PercentStacked:
                case Aspose.Cells.Charts.ChartType.Column3D:
                case Aspose.Cells.Charts.ChartType.Column3DClustered:
                case Aspose.Cells.Charts.ChartType.Column3DStacked:
                case Aspose.Cells.Charts.ChartType.Column3D100PercentStacked:
                case Aspose.Cells.Charts.ChartType.Cylinder:
                case Aspose.Cells.Charts.ChartType.CylinderStacked:
                case Aspose.Cells.Charts.ChartType.Cylinder100PercentStacked:
                case Aspose.Cells.Charts.ChartType.CylindricalColumn3D:
                case Aspose.Cells.Charts.ChartType.Cone:
                case Aspose.Cells.Charts.ChartType.ConeStacked:
                case Aspose.Cells.Charts.ChartType.Cone100PercentStacked:
                case Aspose.Cells.Charts.ChartType.ConicalColumn3D:
                case Aspose.Cells.Charts.ChartType.Pyramid:
                case Aspose.Cells.Charts.ChartType.PyramidStacked:
                case Aspose.Cells.Charts.ChartType.Pyramid100PercentStacked:
                case Aspose.Cells.Charts.ChartType.PyramidColumn3D:
                    return ChartType.Column;
                case Aspose.Cells.Charts.ChartType.Line:
                case Aspose.Cells.Charts.ChartType.LineStacked:
                case Aspose.Cells.Charts.ChartType.Line100PercentStacked:
                case Aspose.Cells.Charts.ChartType.LineWithDataMarkers:
                case Aspose.Cells.Charts.ChartType.LineStackedWithDataMarkers:
                case Aspose.Cells.Charts.ChartType.Line100PercentStackedWithDataMarkers:
                case Aspose.Cells.Charts.ChartType.Line3D:
                    return ChartType.Line;
                case Aspose.Cells.Charts.ChartType.Pie:
                case Aspose.Cells.Charts.ChartType.PieExploded:
                case Aspose.Cells.Charts.ChartType.Pie3D:
                case Aspose.Cells.Charts.ChartType.Pie3DExploded:
                case Aspose.Cells.Charts.ChartType.PiePie:
                case Aspose.Cells.Charts.ChartType.PieBar:
                case Aspose.Cells.Charts.ChartType.Doughnut:
                case Aspose.Cells.Charts.ChartType.DoughnutExploded:
                    return ChartType.Pie;
                case Aspose.Cells.Charts.ChartType.Bar:
                case Aspose.Cells.Charts.ChartType.BarStacked:
                case Aspose.Cells.Charts.ChartType.Bar100PercentStacked:
                case Aspose.Cells.Charts.ChartType.Bar3DClustered:
                case Aspose.Cells.Charts.ChartType.Bar3DStacked:
                case Aspose.Cells.Charts.ChartType.Bar3D100PercentStacked:
                case Aspose.Cells.Charts.ChartType.CylindricalBar:
                case Aspose.Cells.Charts.ChartType.CylindricalBarStacked:
                case Aspose.Cells.Charts.ChartType.CylindricalBar100PercentStacked:
                case Aspose.Cells.Charts.ChartType.ConicalBar:
                case Aspose.Cells.Charts.ChartType.ConicalBarStacked:
                case Aspose.Cells.Charts.ChartType.ConicalBar100PercentStacked:
                case Aspose.Cells.Charts.ChartType.PyramidBar:
                case Aspose.Cells.Charts.ChartType.PyramidBarStacked:
                case Aspose.Cells.Charts.ChartType.PyramidBar100PercentStacked:
                    return ChartType.Bar;
                case Aspose.Cells.Charts.ChartType.Area:
                case Aspose.Cells.Charts.ChartType.AreaStacked:
                case Aspose.Cells.Charts.ChartType.Area100PercentStacked:
                case Aspose.Cells.Charts.ChartType.Area3D:
                case Aspose.Cells.Charts.ChartType.Area3DStacked:
                case Aspose.Cells.Charts.ChartType.Area3D100PercentStacked:
                    return ChartType.Area;
                // Bubble charts share the Scatter category, so GetChartSeries also gives their
                // series X values.
                case Aspose.Cells.Charts.ChartType.Bubble:
                case Aspose.Cells.Charts.ChartType.Bubble3D:
                case Aspose.Cells.Charts.ChartType.Scatter:
                case Aspose.Cells.Charts.ChartType.ScatterConnectedByLinesWithDataMarker:
                case Aspose.Cells.Charts.ChartType.ScatterConnectedByCurvesWithDataMarker:
                case Aspose.Cells.Charts.ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                case Aspose.Cells.Charts.ChartType.ScatterConnectedByLinesWithoutDataMarker:
                    return ChartType.Scatter;
                case Aspose.Cells.Charts.ChartType.Map:
                    return ChartType.Map;
                case Aspose.Cells.Charts.ChartType.StockHighLowClose:
                case Aspose.Cells.Charts.ChartType.StockOpenHighLowClose:
                case Aspose.Cells.Charts.ChartType.StockVolumeHighLowClose:
                case Aspose.Cells.Charts.ChartType.StockVolumeOpenHighLowClose: 
                    return ChartType.Stock;
                case Aspose.Cells.Charts.ChartType.Surface3D:
                case Aspose.Cells.Charts.ChartType.SurfaceWireframe3D:
                case Aspose.Cells.Charts.ChartType.SurfaceContour:
                case Aspose.Cells.Charts.ChartType.SurfaceContourWireframe: 
                    return ChartType.Surface;
                case Aspose.Cells.Charts.ChartType.Radar:
                case Aspose.Cells.Charts.ChartType.RadarWithDataMarkers:
                case Aspose.Cells.Charts.ChartType.RadarFilled:
                    return ChartType.Radar;
                case Aspose.Cells.Charts.ChartType.Treemap:
                    return ChartType.Treemap;
                case Aspose.Cells.Charts.ChartType.Sunburst:
                    return ChartType.Sunburst;
                // Pareto is grouped with Histogram here, and only the subtype label tells them
                // apart.
                case Aspose.Cells.Charts.ChartType.ParetoLine:
                case Aspose.Cells.Charts.ChartType.Histogram:
                    return ChartType.Histogram;
                case Aspose.Cells.Charts.ChartType.BoxWhisker:
                    return ChartType.BoxWhisker;
                case Aspose.Cells.Charts.ChartType.Waterfall:
                    return ChartType.Waterfall;
                case Aspose.Cells.Charts.ChartType.Funnel:
                    return ChartType.Funnel;
                // Any type not listed above, including a new Aspose value, throws. GetObjects then
                // tags the exception with the chart's location and rethrows it, which aborts the
                // whole extraction.
                default:
                    throw new ArgumentOutOfRangeException(nameof(i.Type), i.Type, "Unknown chart type");
            }
        }

        /// <summary>
        /// Returns a readable label for each Aspose type, with one case per type listed in
        /// GetChartType. A type added there needs a matching case here, otherwise GenerateChart
        /// still throws from this method's default. Combo charts get a fixed label, just as
        /// GetChartType returns a fixed category for them.
        /// </summary>
        private string GetChartSubtype(Aspose.Cells.Charts.Chart i)
        {
            if (IsComboChart(i))
            {
                return "Custom Combination";
            }

            switch (i.Type)
            {
                case Aspose.Cells.Charts.ChartType.Column:
                    return "Clustered Column";
                case Aspose.Cells.Charts.ChartType.ColumnStacked:
                    return "Stacked Column";
                case Aspose.Cells.Charts.ChartType.Column100PercentStacked:
                    return "100% Stacked Column";
                case Aspose.Cells.Charts.ChartType.Column3DClustered:
                    return "3-D Clustered Column";
                case Aspose.Cells.Charts.ChartType.Column3DStacked:
                    return "3-D Stacked Column";
                case Aspose.Cells.Charts.ChartType.Column3D100PercentStacked:
                    return "3-D 100% Stacked Column";
                case Aspose.Cells.Charts.ChartType.Column3D:
                    return "3-D Column";
                case Aspose.Cells.Charts.ChartType.Cylinder:
                    return "Clustered Cylinder";
                case Aspose.Cells.Charts.ChartType.CylinderStacked:
                    return "Stacked Cylinder";
                case Aspose.Cells.Charts.ChartType.Cylinder100PercentStacked:
                    return "100% Stacked Cylinder";
                case Aspose.Cells.Charts.ChartType.CylindricalColumn3D:
                    return "3-D Cylinder";
                case Aspose.Cells.Charts.ChartType.Cone:
                    return "Clustered Cone";
                case Aspose.Cells.Charts.ChartType.ConeStacked:
                    return "Stacked Cone";
                case Aspose.Cells.Charts.ChartType.Cone100PercentStacked:
                    return "100% Stacked Cone";
                case Aspose.Cells.Charts.ChartType.ConicalColumn3D:
                    return "3-D Cone";
                case Aspose.Cells.Charts.ChartType.Pyramid:
                    return "Clustered Pyramid";
                case Aspose.Cells.Charts.ChartType.PyramidStacked:
                    return "Stacked Pyramid";
                case Aspose.Cells.Charts.ChartType.Pyramid100PercentStacked:
                    return "100% Stacked Pyramid";
                case Aspose.Cells.Charts.ChartType.PyramidColumn3D:
                    return "3-D Pyramid";
                case Aspose.Cells.Charts.ChartType.Line:
                    return "Line";
                case Aspose.Cells.Charts.ChartType.LineStacked:
                    return "Stacked Line";
                case Aspose.Cells.Charts.ChartType.Line100PercentStacked:
                    return "100% Stacked Line";
                case Aspose.Cells.Charts.ChartType.LineWithDataMarkers:
                    return "Line with Markers";
                case Aspose.Cells.Charts.ChartType.LineStackedWithDataMarkers:
                    return "Stacked Line with Markers";
                case Aspose.Cells.Charts.ChartType.Line100PercentStackedWithDataMarkers:
                    return "100% Stacked Line with Markers";
                case Aspose.Cells.Charts.ChartType.Line3D:
                    return "3-D Line";
                case Aspose.Cells.Charts.ChartType.Pie:
                    return "Pie";
                case Aspose.Cells.Charts.ChartType.PieExploded:
                    return "Exploded Pie";
                case Aspose.Cells.Charts.ChartType.Pie3D:
                    return "3-D Pie";
                case Aspose.Cells.Charts.ChartType.Pie3DExploded:
                    return "3-D Exploded Pie";
                case Aspose.Cells.Charts.ChartType.PiePie:
                    return "Pie of Pie";
                case Aspose.Cells.Charts.ChartType.PieBar:
                    return "Bar of Pie";
                case Aspose.Cells.Charts.ChartType.Doughnut:
                    return "Doughnut";
                case Aspose.Cells.Charts.ChartType.DoughnutExploded:
                    return "Exploded Doughnut";
                case Aspose.Cells.Charts.ChartType.Bar:
                    return "Clustered Bar";
                case Aspose.Cells.Charts.ChartType.BarStacked:
                    return "Stacked Bar";
                case Aspose.Cells.Charts.ChartType.Bar100PercentStacked:
                    return "100% Stacked Bar";
                case Aspose.Cells.Charts.ChartType.Bar3DClustered:
                    return "3-D Clustered Bar";
                case Aspose.Cells.Charts.ChartType.Bar3DStacked:
                    return "3-D Stacked Bar";
                case Aspose.Cells.Charts.ChartType.Bar3D100PercentStacked:
                    return "3-D 100% Stacked Bar";
                case Aspose.Cells.Charts.ChartType.CylindricalBar:
                    return "Clustered Horizontal Cylinder";
                case Aspose.Cells.Charts.ChartType.CylindricalBarStacked:
                    return "Stacked Horizontal Cylinder";
                case Aspose.Cells.Charts.ChartType.CylindricalBar100PercentStacked:
                    return "100% Stacked Horizontal Cylinder";
                case Aspose.Cells.Charts.ChartType.ConicalBar:
                    return "Clustered Horizontal Cone";
                case Aspose.Cells.Charts.ChartType.ConicalBarStacked:
                    return "Stacked Horizontal Cone";
                case Aspose.Cells.Charts.ChartType.ConicalBar100PercentStacked:
                    return "100% Stacked Horizontal Cone";
                case Aspose.Cells.Charts.ChartType.PyramidBar:
                    return "Clustered Horizontal Pyramid";
                case Aspose.Cells.Charts.ChartType.PyramidBarStacked:
                    return "Stacked Horizontal Pyramid";
                case Aspose.Cells.Charts.ChartType.PyramidBar100PercentStacked:
                    return "100% Stacked Horizontal Pyramid";
                case Aspose.Cells.Charts.ChartType.Area:
                    return "Area";
                case Aspose.Cells.Charts.ChartType.AreaStacked:
                    return "Stacked Area";
                case Aspose.Cells.Charts.ChartType.Area100PercentStacked:
                    return "100% Stacked Area";
                case Aspose.Cells.Charts.ChartType.Area3D:
                    return "3-D Area";
                case Aspose.Cells.Charts.ChartType.Area3DStacked:
                    return "3-D Stacked Area";
                case Aspose.Cells.Charts.ChartType.Area3D100PercentStacked:
                    return "3-D 100% Stacked Area";
                case Aspose.Cells.Charts.ChartType.Scatter:
                    return "Scatter";
                case Aspose.Cells.Charts.ChartType.ScatterConnectedByCurvesWithDataMarker:
                    return "Scatter with Smooth Lines and Markers";
                case Aspose.Cells.Charts.ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                    return "Scatter with Smooth Lines";
                case Aspose.Cells.Charts.ChartType.ScatterConnectedByLinesWithDataMarker:
                    return "Scatter with Straight Lines and Markers";
                case Aspose.Cells.Charts.ChartType.ScatterConnectedByLinesWithoutDataMarker:
                    return "Scatter with Straight Lines";
                case Aspose.Cells.Charts.ChartType.Bubble:
                    return "Bubble";
                case Aspose.Cells.Charts.ChartType.Bubble3D:
                    return "3-D Bubble";
                // Map charts get a label, but GetChartImage skips rendering them, so their Bytes
                // stay null.
                case Aspose.Cells.Charts.ChartType.Map:
                    return "Filled Map";
                case Aspose.Cells.Charts.ChartType.StockHighLowClose:
                    return "High-Low-Close";
                case Aspose.Cells.Charts.ChartType.StockOpenHighLowClose:
                    return "Open-High-Low-Close";
                case Aspose.Cells.Charts.ChartType.StockVolumeHighLowClose:
                    return "Volume-High-Low-Close";
                case Aspose.Cells.Charts.ChartType.StockVolumeOpenHighLowClose:
                    return "Volume-Open-High-Low-Close";
                case Aspose.Cells.Charts.ChartType.Surface3D:
                    return "3-D Surface";
                case Aspose.Cells.Charts.ChartType.SurfaceWireframe3D:
                    return "Wireframe 3-D Surface";
                case Aspose.Cells.Charts.ChartType.SurfaceContour:
                    return "Contour";
                case Aspose.Cells.Charts.ChartType.SurfaceContourWireframe:
                    return "Wireframe Contour";
                case Aspose.Cells.Charts.ChartType.Radar:
                    return "Radar";
                case Aspose.Cells.Charts.ChartType.RadarWithDataMarkers:
                    return "Radar with Markers";
                case Aspose.Cells.Charts.ChartType.RadarFilled:
                    return "Filled Radar";
                case Aspose.Cells.Charts.ChartType.Treemap:
                    return "Treemap";
                case Aspose.Cells.Charts.ChartType.Sunburst:
                    return "Sunburst";
                case Aspose.Cells.Charts.ChartType.Histogram:
                    return "Histogram";
                case Aspose.Cells.Charts.ChartType.ParetoLine:
                    return "Pareto";
                case Aspose.Cells.Charts.ChartType.BoxWhisker:
                    return "Box and Whisker";
                case Aspose.Cells.Charts.ChartType.Waterfall:
                    return "Waterfall";
                case Aspose.Cells.Charts.ChartType.Funnel:
                    return "Funnel";
                // GenerateChart calls GetChartType first, so an unmapped type normally throws
                // there before reaching this default.
                default:
                    throw new ArgumentOutOfRangeException(nameof(i.Type), i.Type, "Unknown chart type");
            }
        }

        /// <summary>
        /// A chart counts as a combo when it has at least two series and any series differs in type
        /// from the first. For example, Column, Column, Line gives true, while Column, Column gives
        /// false. Because Count &gt; 1 is checked first, NSeries[0] is never read on an empty
        /// collection, and a chart with zero or one series is never a combo.
        /// </summary>
        private bool IsComboChart(Aspose.Cells.Charts.Chart i)
        {
            var chart = i;
            return chart.NSeries.Count > 1 && chart.NSeries.Any(x => x.Type != chart.NSeries[0].Type);
        }

        /// <summary>
        /// Yields one ChartSeries per entry in NSeries, in order. The name comes from DisplayName
        /// and the Y values from Values. X values are kept only for the Scatter category, which
        /// includes bubble charts. All other categories get null, and that includes a combo chart
        /// that mixes in scatter series, because its category is Combo.
        /// </summary>
        private IEnumerable<ChartSeries> GetChartSeries(Aspose.Cells.Charts.Chart chart, ChartType chartType)
        {
            foreach (var i in chart.NSeries)
            {
                yield return new ChartSeries
                {
                    Name = i.DisplayName,
                    XValues = chartType == ChartType.Scatter ? i.XValues : null,
                    YValues = i.Values
                };
            }
        }

        /// <summary>
        /// A pivot chart gets a reference made from the workbook's bare file name in brackets,
        /// followed by the pivot source. For a FileName ending in Sales.xlsx, the result starts
        /// with "=[Sales.xlsx]", and any directory part is dropped by Path.GetFileName. A chart
        /// without a pivot source gets its range from ChartDataRangeExtractor.
        /// </summary>
        private string GetChartDataSource(Aspose.Cells.Charts.Chart i)
        {
            if (i.PivotSource != null)
            {
                return "=[" + Path.GetFileName(_workbook.FileName) + "]" + i.PivotSource;
            }

            // Any exception from building or formatting the extracted range gives a null data
            // source, so a chart whose range cannot be resolved is still returned instead of
            // ending GetObjects.
            try
            {
                return new ChartDataRangeExtractor(i).ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Renders the chart to PNG bytes, or returns null. The types listed below are never
        /// rendered, and any exception thrown during rendering also gives null, so a missing image
        /// never aborts extraction.
        /// </summary>
        private byte[] GetChartImage(Aspose.Cells.Charts.Chart i)
        {
            switch (i.Type)
            {
                case Aspose.Cells.Charts.ChartType.Bubble3D:
                case Aspose.Cells.Charts.ChartType.Surface3D:
                case Aspose.Cells.Charts.ChartType.SurfaceWireframe3D:
                case Aspose.Cells.Charts.ChartType.SurfaceContour:
                case Aspose.Cells.Charts.ChartType.SurfaceContourWireframe:
                case Aspose.Cells.Charts.ChartType.Map:
                    return null;
            }
            try
            {
                // The using declaration disposes the stream when the method returns. ToArray
                // copies only the bytes that were written, so the array is exactly the PNG's
                // length.
                using var stream = new MemoryStream();
                i.ToImage(stream, Aspose.Cells.Drawing.ImageType.Png);
                return stream.ToArray();
            }
            catch
            {
                return null;
            }
        }
    }
}
