// Replacement for Aspose.Cells (a commercial library that cannot be had here): the workbook-level objects (data
// connections, Power Query package, data model, VBA project), read on first use from the loaded file.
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
