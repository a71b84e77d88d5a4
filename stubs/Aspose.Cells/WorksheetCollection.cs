// Replacement for Aspose.Cells (a commercial library that cannot be had here): the worksheets of a workbook in
// tab order, the defined names and the external links.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook _workbook;
        private readonly List<Worksheet> _sheets = new();

        internal WorksheetCollection(Workbook workbook)
        {
            _workbook = workbook;
            Refresh();
        }

        /// <summary>Re-reads the sheet order from the NPOI workbook, keeping the worksheet objects.</summary>
        internal void Refresh()
        {
            var known = _sheets.ToDictionary(s => s.Npoi);
            _sheets.Clear();
            for (var i = 0; i < _workbook.Npoi.NumberOfSheets; i++)
            {
                var sheet = _workbook.Npoi.GetSheetAt(i);
                _sheets.Add(known.TryGetValue(sheet, out var ws) ? ws : new Worksheet(_workbook, sheet));
            }
            _names = null;
        }

        public int Count => _sheets.Count;

        public Worksheet this[int index] => _sheets[index];

        /// <summary>The sheet with that name (case-insensitive, as in Excel), or null.</summary>
        public Worksheet this[string sheetName] =>
            _sheets.FirstOrDefault(s => string.Equals(s.Name, sheetName, StringComparison.OrdinalIgnoreCase));

        public int ActiveSheetIndex
        {
            get => _workbook.Npoi.ActiveSheetIndex;
            set
            {
                _workbook.Npoi.SetActiveSheet(value);
                for (var i = 0; i < _sheets.Count; i++)
                {
                    _sheets[i].Npoi.IsSelected = i == value;
                }
            }
        }

        /// <summary>Appends a new empty worksheet.</summary>
        public Worksheet Add(string sheetName)
        {
            _workbook.Npoi.CreateSheet(sheetName);
            Refresh();
            return _sheets[^1];
        }

        /// <summary>Removes all worksheets (the exporters start from zero sheets).</summary>
        public void Clear()
        {
            while (_workbook.Npoi.NumberOfSheets > 0)
            {
                _workbook.Npoi.RemoveSheetAt(_workbook.Npoi.NumberOfSheets - 1);
            }
            Refresh();
        }

        public NameCollection Names => _names ??= new NameCollection(_workbook);
        private NameCollection _names;

        public ExternalLinkCollection ExternalLinks => _externalLinks ??= new ExternalLinkCollection(_workbook);
        private ExternalLinkCollection _externalLinks;

        /// <summary>The range of a defined name or, failing that, of a table; null when neither exists.</summary>
        public Range GetRangeByName(string rangeName) => GetRangeByName(rangeName, -1, true);

        /// <summary>
        /// The range of a defined name (a name local to <paramref name="currentSheetIndex"/> first, then a global
        /// one; "Sheet!Name" picks a sheet's local name) or, with <paramref name="includeTableName"/>, of a table.
        /// </summary>
        public Range GetRangeByName(string rangeName, int currentSheetIndex, bool includeTableName)
        {
            if (string.IsNullOrEmpty(rangeName))
            {
                return null;
            }
            var text = rangeName;
            var scope = -1;
            var bang = rangeName.LastIndexOf('!');
            if (bang > 0)
            {
                var sheet = this[rangeName.Substring(0, bang).Trim('\'')];
                if (sheet == null)
                {
                    return null;
                }
                scope = sheet.Index;
                text = rangeName.Substring(bang + 1);
            }
            else
            {
                scope = currentSheetIndex;
            }
            var candidates = Names.Where(n => string.Equals(n.Text, text, StringComparison.OrdinalIgnoreCase)).ToList();
            var name = candidates.FirstOrDefault(n => scope >= 0 && n.SheetIndex == scope + 1)
                ?? (bang > 0 ? null : candidates.FirstOrDefault(n => n.SheetIndex == 0));
            if (name != null)
            {
                var range = name.GetRange();
                if (range != null)
                {
                    range.Name = name.Text;
                    return range;
                }
            }
            if (includeTableName && bang < 0)
            {
                foreach (var ws in _sheets)
                {
                    if (ws.Npoi is XSSFSheet xs)
                    {
                        var table = xs.GetTables().FirstOrDefault(t =>
                            string.Equals(t.DisplayName ?? t.Name, text, StringComparison.OrdinalIgnoreCase));
                        if (table != null)
                        {
                            var area = new NPOI.SS.Util.AreaReference(table.GetCTTable().@ref, NPOI.SS.SpreadsheetVersion.EXCEL2007);
                            var first = area.FirstCell;
                            var last = area.LastCell;
                            return new Range(ws, first.Row, first.Col, last.Row - first.Row + 1, last.Col - first.Col + 1) { Name = table.DisplayName ?? table.Name };
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>The worksheet whose VBA code name is given, or null.</summary>
        public Worksheet GetSheetByCodeName(string codeName) =>
            _sheets.FirstOrDefault(s => s.CodeName != null && string.Equals(s.CodeName, codeName, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<Worksheet> GetEnumerator() => _sheets.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
