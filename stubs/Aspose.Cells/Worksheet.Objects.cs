// Replacement for Aspose.Cells (a commercial library that cannot be had here): the objects of a worksheet (charts,
// tables, pivot tables, pictures, OLE objects, query tables).
using System.Linq;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using Aspose.Cells.Pivot;
using Aspose.Cells.Tables;
using DocumentFormat.OpenXml.Packaging;
using OxSheet = DocumentFormat.OpenXml.Spreadsheet.Sheet;

namespace Aspose.Cells
{
    public partial class Worksheet
    {
        private ChartCollection _charts;
        private ListObjectCollection _listObjects;
        private PivotTableCollection _pivotTables;
        private PictureCollection _pictures;
        private OleObjectCollection _oleObjects;
        private QueryTableCollection _queryTables;
        private OpenXmlPart _sheetPackagePart;
        private bool _sheetPackagePartRead;

        public ChartCollection Charts => _charts ??= new ChartCollection(this);

        public ListObjectCollection ListObjects => _listObjects ??= new ListObjectCollection(this);

        public PivotTableCollection PivotTables => _pivotTables ??= new PivotTableCollection(this);

        public PictureCollection Pictures => _pictures ??= new PictureCollection(this);

        public OleObjectCollection OleObjects => _oleObjects ??= new OleObjectCollection(this);

        public QueryTableCollection QueryTables => _queryTables ??= global::Aspose.Cells.QueryTables.QueryTableReader.Read(this);

        /// <summary>
        /// The package part of this sheet in the loaded xlsx-family file (a WorksheetPart or a ChartsheetPart); null for
        /// .xls, a new workbook or a sheet added after loading.
        /// </summary>
        internal OpenXmlPart SheetPackagePart
        {
            get
            {
                if (!_sheetPackagePartRead)
                {
                    _sheetPackagePartRead = true;
                    var workbookPart = Workbook.OpenXml()?.WorkbookPart;
                    var sheet = workbookPart?.Workbook.Sheets?.Elements<OxSheet>().FirstOrDefault(s => s.Name?.Value == Npoi.SheetName);
                    if (sheet?.Id?.Value != null && workbookPart.TryGetPartById(sheet.Id.Value, out var part))
                    {
                        _sheetPackagePart = part;
                    }
                }
                return _sheetPackagePart;
            }
        }
    }
}
