using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using Microsoft.Office.Interop.Excel;


namespace SyreRex
{
    [SuppressMessage( "Interoperability", "CA1416", Justification = "Is only run on Windows." )]
    public static class RalbevelProtocol
    {
        /// <summary>
        /// Each action disposes its helper when the using block ends. Arguments come straight from
        /// the link and are null when the link has fewer segments.
        /// </summary>
        public static void GoToCell( string fileName, string worksheet, string cellRange )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.ActivateSheet( worksheet );
                helper.GoTo( cellRange );
            }
        }


        public static void GoToChart( string fileName, string worksheet, string chartName )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.ActivateSheet( worksheet );
                // With an empty chart name, the action stops after showing the sheet.
                if( !string.IsNullOrEmpty( chartName ) )
                {
                    helper.SelectChart( chartName );
                }
            }
        }


        public static void GoToOleObject( string fileName, string worksheet, string objectName )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.ActivateSheet( worksheet );
                helper.SelectOleObject( objectName );
            }
        }


        public static void GoToPicture( string fileName, string worksheet, string pictureName )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.ActivateSheet( worksheet );
                helper.SelectPicture( pictureName );
            }
        }


        public static void GoToWorksheet( string fileName, string worksheet )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.ActivateSheet( worksheet );
            }
        }


        public static void OpenConditionalFormats( string fileName, string worksheet, string cellRange )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.ActivateSheet( worksheet );
                // Without a range, the whole sheet is selected so the dialog works on every cell.
                if( !string.IsNullOrEmpty( cellRange ) )
                {
                    helper.GoTo( cellRange );
                }
                else
                {
                    helper.SelectAllCells();
                }

                helper.ShowDialog( XlBuiltInDialog.xlDialogConditionalFormatting );
            }
        }


        public static void OpenDataModel( string fileName )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.OpenPowerPivotWindow();
            }
        }


        public static void OpenDataValidation( string fileName, string worksheet, string cellRange )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.ActivateSheet( worksheet );
                helper.GoTo( cellRange );
                helper.ShowDialog( XlBuiltInDialog.xlDialogDataValidation );
            }
        }


        public static void OpenDefinedNames( string fileName )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.ShowDialog( XlBuiltInDialog.xlDialogNameManager );
            }
        }


        public static void OpenExternalLinks( string fileName )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.OpenWorkbookLinksPane();
            }
        }


        public static void OpenNumberFormat( string fileName, string worksheet, string cellRange )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.ActivateSheet( worksheet );
                helper.GoTo( cellRange );
                helper.ShowDialog( XlBuiltInDialog.xlDialogFormatNumber );
            }
        }


        public static void OpenQueriesConnections( string fileName, string connectionName )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                // With no connection name, the pane listing all queries and connections opens.
                if( string.IsNullOrEmpty( connectionName ) )
                {
                    helper.OpenQueriesAndConnectionsPane();
                }
                else
                {
                    helper.OpenQueryOrConnection( connectionName );
                }
            }
        }


        public static void OpenOptions( string fileName, string section )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                // The section must be exactly "general", "formulas" or "advanced", in lower case.
                // Anything else, including a missing segment, throws after the workbook is already
                // open.
                switch( section )
                {
                case "general":
                    helper.ShowDialog( XlBuiltInDialog.xlDialogOptionsGeneral );
                    break;
                case "formulas":
                    helper.ShowDialog( XlBuiltInDialog.xlDialogOptionsCalculation );
                    break;
                case "advanced":
                    helper.ShowDialog( XlBuiltInDialog.xlDialogOptionsEdit );
                    break;
                default:
                    throw new ArgumentException( "Invalid option section '" + section + "'." );
                }
            }
        }


        public static void OpenVba( string fileName, string moduleName, string lineNumber )
        {
            using( ExcelHelper helper = new ExcelHelper() )
            {
                helper.OpenWorkbook( fileName );
                helper.OpenVbaWindow();
                // A module is activated only when one is named, and a line is selected only after
                // a module is activated, because SelectVbaLine acts on that module's code pane.
                if( !string.IsNullOrEmpty( moduleName ) )
                {
                    helper.ActivateVbaModule( moduleName );
                    if( !string.IsNullOrEmpty( lineNumber ) )
                    {
                        helper.SelectVbaLine( lineNumber );
                    }
                }
            }
        }


        /// <summary>
        /// Starts Excel as a new process with the file as one quoted argument. A quote inside the
        /// name is rejected because it would close that argument early. A null or empty name starts
        /// Excel with no file.
        /// </summary>
        public static void StartExcel( string fileName )
        {
            var excelPath = RegistryHelper.GetExcelPath();
            if( string.IsNullOrEmpty( excelPath ) )
            {
                throw new ApplicationException( "Path to Excel not found." );
            }

            if( fileName != null && fileName.Contains( "\"" ) )
            {
                throw new ArgumentException( "Invalid file name." );
            }

            var arguments = !string.IsNullOrEmpty( fileName ) ? $"\"{fileName}\"" : "";

            ProcessHelper.StartProcess( excelPath, arguments );
        }
    }


    public static class Program
    {
        /// <summary>
        /// The log file is SyreRex\logs\SyreRex.log under the roaming application data folder. It
        /// is set up the first time Program is used.
        /// </summary>
        private static readonly Logger Logger = new Logger( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "SyreRex", "logs", "SyreRex.log" ) );

        public static void Main( string[] args )
        {
            // "--register" anywhere in the arguments only writes the registry keys and exits; no
            // link is followed.
            if( args.Contains( "--register" ) )
            {
                RegisterProtocolHandler();
                return;
            }

            // The shell passes the link as the first argument. Any further arguments are ignored.
            string? link = args.Length > 0 ? args[ 0 ] : null;

            try
            {
                FollowLink( link );
            }
            catch( Exception exception )
            {
                // Errors are printed, then logged: the link at information level, then the
                // exception. Main then returns normally.
                Console.WriteLine( exception );
                Logger.LogInformation( link );
                Logger.LogError( exception.ToString() );
            }
        }


        internal static void FollowLink( string link )
        {
            if( string.IsNullOrEmpty( link ) )
            {
                throw new ArgumentException( "No link given." );
            }

            if( !Uri.TryCreate( link, UriKind.Absolute, out Uri uri ) )
            {
                throw new ArgumentException( "Invalid link." );
            }

            if( uri.Scheme != "ralbevel" )
            {
                throw new ArgumentException( "Only the ralbevel:// scheme is handled." );
            }

            string[] parts = GetLinkArguments( uri );

            // Actions that take fewer arguments ignore the rest, and missing ones arrive as null.
            switch( uri.Host )
            {
            case "go-to-cell":
                RalbevelProtocol.GoToCell( parts[ 0 ], parts[ 1 ], parts[ 2 ] );
                break;

            case "go-to-chart":
                RalbevelProtocol.GoToChart( parts[ 0 ], parts[ 1 ], parts[ 2 ] );
                break;

            case "go-to-ole-object":
                RalbevelProtocol.GoToOleObject( parts[ 0 ], parts[ 1 ], parts[ 2 ] );
                break;

            case "go-to-picture":
                RalbevelProtocol.GoToPicture( parts[ 0 ], parts[ 1 ], parts[ 2 ] );
                break;

            case "go-to-worksheet":
                RalbevelProtocol.GoToWorksheet( parts[ 0 ], parts[ 1 ] );
                break;

            case "open-conditional-formats":
                RalbevelProtocol.OpenConditionalFormats( parts[ 0 ], parts[ 1 ], parts[ 2 ] );
                break;

            case "open-data-model":
                RalbevelProtocol.OpenDataModel( parts[ 0 ] );
                break;

            case "open-data-validation":
                RalbevelProtocol.OpenDataValidation( parts[ 0 ], parts[ 1 ], parts[ 2 ] );
                break;

            case "open-defined-names":
                RalbevelProtocol.OpenDefinedNames( parts[ 0 ] );
                break;

            case "open-external-links":
                RalbevelProtocol.OpenExternalLinks( parts[ 0 ] );
                break;

            case "open-number-format":
                RalbevelProtocol.OpenNumberFormat( parts[ 0 ], parts[ 1 ], parts[2] );
                break;        
            
            case "open-queries-connections":
                RalbevelProtocol.OpenQueriesConnections( parts[ 0 ], parts[ 1 ] );
                break;

            case "open-options":
                RalbevelProtocol.OpenOptions( parts[ 0 ], parts[ 1 ] );
                break;

            case "open-vba":
                RalbevelProtocol.OpenVba( parts[ 0 ], parts[ 1 ], parts[ 2 ] );
                break;

            case "start-excel":
                RalbevelProtocol.StartExcel( parts[ 0 ] );
                break;

            default:
                throw new ArgumentException( "Method 'ralbevel://" + uri.Host + "' is unknown." );
            }
        }


        private static string[] GetLinkArguments( Uri uri )
        {
            // Splits the path on "/", dropping empty segments, and URL-decodes each segment, which
            // also turns "+" into a space. The result always has exactly three entries: "/a"
            // yields "a", null, null, and "/a/b/c/d" yields "a", "b", "c".
            string[] parts = uri.AbsolutePath.Split( new[] { '/' }, StringSplitOptions.RemoveEmptyEntries ).Select( WebUtility.UrlDecode ).ToArray();
            return Enumerable.Range( 0, 3 ).Select( i => parts.Skip( i ).FirstOrDefault() ).ToArray();
        }


        private static void RegisterProtocolHandler()
        {
            // Registers this assembly's own file location as the command the shell runs for
            // ralbevel links.
            string executable = Assembly.GetExecutingAssembly().Location;
            RegistryHelper.CreateProtocolHandlerKeys( "ralbevel", "BellaTro Handler", executable );
        }
    }
}
