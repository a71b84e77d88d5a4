// Replacement for Aspose.Cells (a commercial library that cannot be had here): root-namespace parts of tables
// and query tables (auto filter, sort, XML map, query table). They hold what the reader of the tables and
// connections fills in (internal setters).
namespace Aspose.Cells
{
    public class AutoFilter
    {
        public FilterColumnCollection FilterColumns { get; internal set; } = new FilterColumnCollection();

        public DataSorter Sorter { get; internal set; } = new DataSorter();
    }

    public class FilterColumnCollection
    {
        /// <summary>Number of columns with a filter.</summary>
        public int Count { get; internal set; }
    }

    public class DataSorter
    {
        public DataSorterKeyCollection Keys { get; internal set; } = new DataSorterKeyCollection();
    }

    public class DataSorterKey
    {
    }

    public class DataSorterKeyCollection : Drawing.ObjectCollection<DataSorterKey>
    {
    }

    public class XmlMap
    {
        public string Name { get; internal set; }

        public XmlDataBinding DataBinding { get; internal set; }
    }

    public class XmlDataBinding
    {
        public string Url { get; internal set; }
    }

    public class QueryTable
    {
        public string Name { get; internal set; }

        public ExternalConnections.ExternalConnection ExternalConnection { get; internal set; }

        /// <summary>The cells the query writes its result to, or null.</summary>
        public Range ResultRange { get; internal set; }
    }

    public class QueryTableCollection : Drawing.ObjectCollection<QueryTable>
    {
    }
}
