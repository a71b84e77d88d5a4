// Replacement for Aspose.Cells (a commercial library that cannot be had here): the tables of a workbook's data model,
// as listed in the workbook part's x15:dataModel extension (the model itself is a binary no served package reads).
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells.Drawing;

namespace Aspose.Cells.DataModels
{
    public class DataModel
    {
        internal DataModel(Workbook workbook)
        {
            Tables = new DataModelTableCollection(workbook);
        }

        public DataModelTableCollection Tables { get; }
    }

    public class DataModelTable
    {
        internal DataModelTable(string name, string connectionName)
        {
            Name = name;
            ConnectionName = connectionName;
        }

        public string Name { get; }

        /// <summary>The name of the connection that fills the table.</summary>
        public string ConnectionName { get; }
    }

    public class DataModelTableCollection : ObjectCollection<DataModelTable>
    {
        internal DataModelTableCollection(Workbook workbook) : base(() => Read(workbook))
        {
        }

        private static IEnumerable<DataModelTable> Read(Workbook workbook)
        {
            var part = workbook.OpenXml()?.WorkbookPart;
            if (part == null)
            {
                return Enumerable.Empty<DataModelTable>();
            }
            return PartXml.Load(part).Root.Descendants(PartXml.X15 + "modelTable")
                .Select(e => new DataModelTable(e.Attr("name"), e.Attr("connection")))
                .ToList();
        }
    }
}
