// Replacement for Aspose.Cells (a commercial library that cannot be had here): the workbook-level objects (data
// connections, Power Query package, data model, VBA project), read on first use from the loaded file.
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Cells.DataModels;
using Aspose.Cells.ExternalConnections;
using Aspose.Cells.QueryTables;
using Aspose.Cells.Vba;

namespace Aspose.Cells
{
    public partial class Workbook
    {
        private ExternalConnectionCollection _dataConnections;
        private DataMashup _dataMashup;
        private bool _dataMashupRead;
        private DataModel _dataModel;
        private VbaProject _vbaProject;
        private bool _vbaProjectRead;

        private static readonly Regex ExternalBookIndex = new(@"(?<=^|[\s=(,;+\-*/&^<>:'{])\[(\d+)\](?=[^\],\[])", RegexOptions.Compiled);

        /// <summary>
        /// An xlsx formula names an external workbook by its place in the workbook's links ([1]Sheet1!A1); the formula
        /// callers read shows the linked workbook's file name there ([rates.xlsx]Sheet1!A1).
        /// </summary>
        internal string WithExternalBookNames(string formula)
        {
            if (formula == null || formula.IndexOf('[') < 0)
            {
                return formula;
            }
            var links = Worksheets.ExternalLinks;
            return ExternalBookIndex.Replace(formula, match =>
            {
                var index = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) - 1;
                return index < links.Count && links[index].DataSource is { } source
                    ? "[" + source.Split('/', '\\').Last() + "]"
                    : match.Value;
            });
        }

        public ExternalConnectionCollection DataConnections => _dataConnections ??= new ExternalConnectionCollection(this);

        /// <summary>The Power Query package (null when the workbook has no queries).</summary>
        public DataMashup DataMashup
        {
            get
            {
                if (!_dataMashupRead)
                {
                    _dataMashupRead = true;
                    _dataMashup = DataMashup.Read(this);
                }
                return _dataMashup;
            }
        }

        public DataModel DataModel => _dataModel ??= new DataModel(this);

        /// <summary>The VBA project (null when the workbook has none).</summary>
        public VbaProject VbaProject
        {
            get
            {
                if (!_vbaProjectRead)
                {
                    _vbaProjectRead = true;
                    _vbaProject = VbaProject.Read(this);
                }
                return _vbaProject;
            }
        }
    }
}
