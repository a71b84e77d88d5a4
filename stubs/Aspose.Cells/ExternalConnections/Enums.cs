// Replacement for Aspose.Cells (a commercial library that cannot be had here): kinds and settings of data connections.
// The numbers are those of the connection part (connections.xml) of an xlsx-family file.
namespace Aspose.Cells.ExternalConnections
{
    /// <summary>The kind of source of a connection (attribute "type" of a connection).</summary>
    public enum ConnectionDataSourceType
    {
        ODBCBasedSource = 1,
        DAOBasedSource = 2,
        FileBasedDataBaseSource = 3,
        WebQuery = 4,
        OLEDBBasedSource = 5,
        TextBasedSource = 6,
        ADORecordSet = 7,
        DSP = 8,
        OLEDBDataModel = 100,
        TextDataModel = 101,
        WorksheetDataModel = 102,
        Unknown = 0,
    }

    /// <summary>How the command text of a connection is to be read (attribute "commandType" of dbPr).</summary>
    public enum OLEDBCommandType
    {
        None = 0,
        CubeName = 1,
        Cube = CubeName,
        SqlStatement = 2,
        SQL = SqlStatement,
        TableName = 3,
        DefaultInformation = 4,
        WebBasedList = 5,
        TableCollection = 6,
    }

    /// <summary>How the connection logs on to its source (attribute "credentials").</summary>
    public enum CredentialsMethodType
    {
        Integrated,
        None,
        Stored,
        PromptCredentials,
    }
}
