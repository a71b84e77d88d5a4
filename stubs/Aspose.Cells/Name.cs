// Replacement for Aspose.Cells (a commercial library that cannot be had here): the defined names of a workbook.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class Name
    {
        private readonly Workbook _workbook;

        internal Name(Workbook workbook, IName name, bool isVisible)
        {
            _workbook = workbook;
            Text = name.NameName;
            SheetIndex = name.SheetIndex < 0 ? 0 : name.SheetIndex + 1;
            IsVisible = isVisible;
            try
            {
                var formula = name.RefersToFormula;
                RefersTo = string.IsNullOrEmpty(formula) ? null : "=" + workbook.WithExternalBookNames(formula);
            }
            catch (Exception)
            {
                RefersTo = null;
            }
        }

        /// <summary>The bare name (no sheet prefix).</summary>
        public string Text { get; }

        /// <summary>0 for a workbook-scoped name, else the index of its sheet + 1.</summary>
        public int SheetIndex { get; }

        /// <summary>The formula with its leading '=', or null.</summary>
        public string RefersTo { get; }

        public bool IsVisible { get; }

        /// <summary>True when a cell formula or another name uses this name.</summary>
        public bool IsReferred => _workbook.Worksheets.Names.ReferredNames().Contains(Text);

        /// <summary>The range the name refers to when it is one plain area, else null.</summary>
        public Range GetRange()
        {
            var scope = SheetIndex > 0 ? _workbook.Worksheets[SheetIndex - 1] : null;
            return AreaParser.Resolve(_workbook, RefersTo, scope);
        }
    }

    public class NameCollection : Drawing.ObjectCollection<Name>
    {
        private readonly Workbook _workbook;
        private HashSet<string> _referred;

        internal NameCollection(Workbook workbook)
            : base(() => Read(workbook))
        {
            _workbook = workbook;
        }

        private static IEnumerable<Name> Read(Workbook workbook)
        {
            var all = workbook.Npoi.GetAllNames();
            for (var i = 0; i < all.Count; i++)
            {
                var name = all[i];
                var visible = name switch
                {
                    XSSFName => !((XSSFWorkbook)workbook.Npoi).GetCTWorkbook().definedNames.definedName
                        .Any(d => d.hidden && d.name == name.NameName && (d.IsSetLocalSheetId() ? (int)d.localSheetId : -1) == name.SheetIndex),
                    HSSFName => !((HSSFWorkbook)workbook.Npoi).GetNameRecord(i).IsHiddenName,
                    _ => true,
                };
                yield return new Name(workbook, name, visible);
            }
        }

        /// <summary>The name with that text ("Sheet1!Name" for a sheet-scoped one; a global one first otherwise), or null.</summary>
        public Name this[string text]
        {
            get
            {
                var bang = text.LastIndexOf('!');
                if (bang > 0)
                {
                    var sheet = _workbook.Worksheets[text.Substring(0, bang).Trim('\'')];
                    var bare = text.Substring(bang + 1);
                    return sheet == null ? null : Items.FirstOrDefault(n => n.SheetIndex == sheet.Index + 1 && Same(n.Text, bare));
                }
                return Items.FirstOrDefault(n => n.SheetIndex == 0 && Same(n.Text, text)) ?? Items.FirstOrDefault(n => Same(n.Text, text));
            }
        }

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>The names used in cell formulas or in other names' definitions.</summary>
        internal HashSet<string> ReferredNames()
        {
            if (_referred != null)
            {
                return _referred;
            }
            var texts = new HashSet<string>(Items.Select(n => n.Text), StringComparer.OrdinalIgnoreCase);
            var referred = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            void Scan(string formula, string own)
            {
                foreach (Match m in Regex.Matches(Regex.Replace(formula, "\"(?:[^\"]|\"\")*\"", "\"\""), @"[A-Za-z_\\][A-Za-z0-9_.\\]*"))
                {
                    if (texts.Contains(m.Value) && !string.Equals(m.Value, own, StringComparison.OrdinalIgnoreCase))
                    {
                        referred.Add(m.Value);
                    }
                }
            }
            foreach (var name in Items.Where(n => n.RefersTo != null))
            {
                Scan(name.RefersTo, name.Text);
            }
            foreach (var sheet in _workbook.Worksheets)
            {
                foreach (var row in sheet.Cells.NpoiRows())
                {
                    foreach (var cell in row.Cells.Where(c => c.CellType == CellType.Formula))
                    {
                        string formula;
                        try
                        {
                            formula = cell.CellFormula;
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        Scan(formula, null);
                    }
                }
            }
            _referred = referred;
            return _referred;
        }
    }
}
