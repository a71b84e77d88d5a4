/*
 * Drives a running or newly created Excel instance through COM so that a workbook, sheet, embedded
 * object, dialog, pane or VBA editor named in a request is opened, shown and focused. The
 * constructor attaches to the instance already running before creating one, and every other method
 * works on that single application object, mostly on its active workbook and active sheet.
 * OpenWorkbook must run first, because the sheet, object, query and VBA methods read
 * ActiveWorkbook or ActiveSheet and take it to be the target. Workbook matching goes through
 * IsSameWorkbook, which uses ResolveLocalPath to map https paths to local files before comparing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using Logger = SyreRex.Logger;


namespace SyreRex
{
    [SuppressMessage( "Interoperability", "CA1416", Justification = "Is only run on Windows." )]
    public partial class ExcelHelper : IDisposable
    {
        /// <summary>
        /// The one Excel application every method acts on. It is set once in the constructor,
        /// either to an attached running instance or to a new one.
        /// </summary>
        private readonly Excel.Application _excelApp;


        public ExcelHelper()
        {
            try
            {
                // Attaches to an Excel instance that is already running, so links land in the
                // user's existing window. If none is registered, this throws and the catch creates
                // a new instance instead.
                _excelApp = Marshal.GetActiveObject( "Excel.Application" ) as Excel.Application;
            }
            catch
            {
                // Creates a new COM instance from the class ID. The null-forgiving operators
                // assume that both the type lookup and the creation succeed.
                _excelApp = (Excel.Application)Activator.CreateInstance( Type.GetTypeFromCLSID( new Guid( "00024500-0000-0000-C000-000000000046" ) )! )!;
            }

            try
            {
                // Shows the window and marks it as under user control, so the instance is left to
                // the user rather than treated as a hidden automation session.
                _excelApp.Visible = true;
                _excelApp.UserControl = true;
            }
            catch( Exception exception )
            {
                // These two HResult values become a readable "busy" error. Any other failure is
                // rethrown unchanged by the bare throw, which keeps its stack.
                if( exception.HResult == -2147417846 || exception.HResult == -2146777998 )
                {
                    throw new ApplicationException( "Unable to instruct Excel. Application is busy." );
                }

                throw;
            }
        }


        public void Dispose()
        {
            // Only forces a garbage collection and waits for finalizers, so COM wrappers that are
            // no longer reachable get finalized. Excel itself is neither closed nor told to quit.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }


       
        /// <summary>
        /// Makes the named workbook the active one. An open match is activated and its window
        /// raised; otherwise a rooted path is opened from disk. A bare name that is not already
        /// open is never opened, so the final check throws. That check is the method's
        /// postcondition: whichever branch ran, ActiveWorkbook must match fileName.
        /// </summary>
        public void OpenWorkbook( string fileName )
        {
            if( string.IsNullOrEmpty( fileName ) )
            {
                throw new ArgumentException( "File name is missing." );
            }

            if( TryActivateWorkbook( fileName ) )
            {
                // After activation, ActiveWindow belongs to the matched workbook, so its handle is
                // used to pick the Excel process window to raise.
                ProcessHelper.BringProcessToFront( "EXCEL", _excelApp.ActiveWindow.Hwnd );
            }
            else if( Path.IsPathRooted( fileName ) )
            {
                // Window id -1 raises the first process named EXCEL, since no window for this
                // workbook exists yet.
                ProcessHelper.BringProcessToFront( "EXCEL", -1 );

                // The second argument is UpdateLinks set to false. All other optional parameters
                // are Type.Missing, which keeps Excel's defaults.
                Excel.Workbook? workbook = _excelApp.Workbooks.Open( fileName,
                    false, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing );

                if( !_excelApp.Visible )
                {
                    _excelApp.Visible = true;
                }

                // If Open returned no workbook, Excel is started as a separate process with the
                // file as its argument. The activation check below still runs right after this.
                if( workbook == null )
                {
                    RalbevelProtocol.StartExcel( fileName );
                }
            }

            if( _excelApp.ActiveWorkbook == null ||
                !IsSameWorkbook( _excelApp.ActiveWorkbook, fileName ) )
            {
                throw new ApplicationException( "Unable to activate workbook '" + fileName + "'." );
            }
        }


        /// <summary>
        /// Scans the open workbooks in collection order and activates the first one that
        /// IsSameWorkbook accepts. Returns false when nothing matches, including when no workbook
        /// is open.
        /// </summary>
        private bool TryActivateWorkbook( string fileName )
        {
            foreach( var workbook in _excelApp.Workbooks.OfType<Excel.Workbook>() )
            {
                if( IsSameWorkbook( workbook, fileName ) )
                {
                    workbook.Activate();
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// A rooted fileName is compared with the workbook's full path, after any https path is
        /// mapped to a local file. Any other fileName is compared with the workbook's name only.
        /// Both comparisons are ordinal and case sensitive, so "C:\Data\a.xlsx" does not match
        /// "c:\data\a.xlsx".
        /// </summary>
        private static bool IsSameWorkbook( Excel.Workbook workbook, string fileName )
        {
            return (Path.IsPathRooted( fileName ) &&
                    ResolveLocalPath( workbook.FullName ) == fileName) ||
                   (!Path.IsPathRooted( fileName ) &&
                    workbook.Name == fileName);
        }


        /// <summary>
        /// Maps an https FullName to an existing file under a OneDrive sync root. Any other input,
        /// or a URL that no provider matches, is returned unchanged.
        /// </summary>
        private static string ResolveLocalPath( string filePath )
        {
            if( filePath.StartsWith( "https" ) )
            {
                // Each subkey here is read as one provider, with a URL prefix (UrlNamespace) and a
                // local folder (MountPoint). If the key is absent, no mapping is attempted.
                var clouds = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( @"Software\SyncEngines\Providers\OneDrive" );

                if( clouds == null )
                {
                    return filePath;
                }

                foreach( var cloud in clouds.GetSubKeyNames().Select( clouds.OpenSubKey ) )
                {
                    var urlNameSpace = cloud!.GetValue( "UrlNamespace" )?.ToString();
                    var mountPoint = cloud.GetValue( "MountPoint" )?.ToString();

                    if( !string.IsNullOrEmpty( urlNameSpace ) &&
                        filePath.StartsWith( urlNameSpace ) )
                    {
                        string relativePath = filePath.Substring( filePath.IndexOf( '/', urlNameSpace.Length - 1 ) ).Replace( "/", @"\" );

                        string localPath = mountPoint + relativePath;

                        // Tries ever shorter suffixes of the relative path under the mount point
                        // until a file exists. Example: mount "C:\M" with "\Lib\Docs\a.xlsx" tries
                        // "C:\M\Lib\Docs\a.xlsx", then "C:\M\Docs\a.xlsx", then "C:\M\a.xlsx".
                        while( true )
                        {
                            if( File.Exists( localPath ) )
                            {
                                return localPath;
                            }

                            if( relativePath.IndexOf( '\\', 1 ) == -1 )
                            {
                                // No segment is left to drop, so the next provider is tried. If
                                // none yields a file, the original URL is returned.
                                break;
                            }

                            relativePath = relativePath.Substring( relativePath.IndexOf( '\\', 1 ) );

                            localPath = mountPoint + relativePath;
                        }
                    }
                }
            }

            return filePath;
        }


        /// <summary>
        /// Looks the sheet up by name in the active workbook, so OpenWorkbook must run first. A
        /// hidden worksheet or chart sheet is made visible before it is activated.
        /// </summary>
        public void ActivateSheet( string sheetName )
        {
            if( string.IsNullOrEmpty( sheetName ) )
            {
                throw new ArgumentException( "Sheet name is missing." );
            }

            var sheet = _excelApp.ActiveWorkbook.Sheets[ sheetName ];

            if( sheet is Excel.Worksheet worksheet )
            {
                if( worksheet.Visible != Excel.XlSheetVisibility.xlSheetVisible )
                {
                    worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                }

                worksheet.Activate();
                return;
            }

            if( sheet is Excel.Chart chart )
            {
                if( chart.Visible != Excel.XlSheetVisibility.xlSheetVisible )
                {
                    chart.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                }

                chart.Activate();
                return;
            }

            // Reached when the named sheet is neither a worksheet nor a chart sheet.
            throw new ApplicationException( "Unable to activate sheet '" + sheetName + "'." );
        }


        public void SelectAllCells()
        {
            // Assumes the active sheet is a worksheet. A chart sheet gives null from the cast.
            var sheet = _excelApp.ActiveWorkbook.ActiveSheet as Excel.Worksheet;
            sheet!.Cells.Select();
        }


        public void SelectChart( string chartName )
        {
            if( string.IsNullOrEmpty( chartName ) )
            {
                throw new ArgumentException( "Chart name is missing." );
            }

            // Finds the embedded chart by name on the active worksheet. Goto scrolls to the
            // chart's top-left cell before selecting it, so the selected chart is in view.
            var chartObject = (_excelApp.ActiveWorkbook.ActiveSheet as Excel.Worksheet)!.ChartObjects( chartName ) as Excel.ChartObject;
            _excelApp.Goto( chartObject!.TopLeftCell );
            chartObject.Select();
        }


        public void SelectOleObject( string objectName )
        {
            if( string.IsNullOrEmpty( objectName ) )
            {
                throw new ArgumentException( "Object name is missing" );
            }

            // Same pattern as SelectChart, applied to an OLE object found by name.
            var oleObject = (_excelApp.ActiveWorkbook.ActiveSheet as Excel.Worksheet)!.OLEObjects( objectName ) as Excel.OLEObject;
            _excelApp.Goto( oleObject!.TopLeftCell );
            oleObject.Select();
        }


        public void SelectPicture( string pictureName )
        {
            if( string.IsNullOrEmpty( pictureName ) )
            {
                throw new ArgumentException( "Picture name is missing." );
            }

            // Same pattern as SelectChart, applied to a picture found by name.
            var picture = (_excelApp.ActiveWorkbook.ActiveSheet as Excel.Worksheet)!.Pictures( pictureName ) as Excel.Picture;
            _excelApp.Goto( picture!.TopLeftCell );
            picture.Select();
        }


        /// <summary>
        /// Shows one built-in dialog. Dialogs such as number format act on the current selection,
        /// so callers select the target first.
        /// </summary>
        public void ShowDialog( Excel.XlBuiltInDialog dialog )
        {
            _excelApp.Dialogs[ dialog ].Show();
        }


        /// <summary>
        /// Finds the connection by name in the active workbook. If it is tied to at least one
        /// range, the first range (the collection is 1-based) is made visible and selected, and
        /// then an editor opens for it. A connection with no range falls back to the queries pane.
        /// </summary>
        public void OpenQueryOrConnection( string connectionName )
        {
            if( string.IsNullOrEmpty( connectionName ) )
            {
                throw new ArgumentException( "Connection name is missing." );
            }

            var connection = _excelApp.ActiveWorkbook.Connections.Item( connectionName );

            if( connection.Ranges.Count > 0 )
            {
                var connectionRange = connection.Ranges[ 1 ];

                if( connectionRange.Worksheet.Visible != Excel.XlSheetVisibility.xlSheetVisible )
                {
                    connectionRange.Worksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                }

                _excelApp.Goto( connectionRange );

                // Names starting with "Query -" open the query editor. Every other name opens the
                // connection properties dialog.
                if( connection.Name.StartsWith( "Query -" ) )
                {
                    _excelApp.CommandBars.ExecuteMso( "PowerQueryLaunchQueryEditor" );
                }
                else
                {
                    _excelApp.CommandBars.ExecuteMso( "ConnectionProperties" );
                }
            }
            else
            {
                OpenQueriesAndConnectionsPane();
            }
        }


        public void OpenQueriesAndConnectionsPane()
        {
            // The show command runs only when the command bar is not already visible.
            if( !_excelApp.CommandBars[ "Queries and Connections" ].Visible )
            {
                _excelApp.CommandBars.ExecuteMso( "ShowQueriesAndConnections" );
            }
        }


        public void OpenWorkbookLinksPane()
        {
            _excelApp.CommandBars.ExecuteMso( "WorkbookLinks" );
        }


        public void OpenPowerPivotWindow()
        {
            // Selects the active cell first, so the selection is a cell, not a chart or object,
            // when the data model command runs.
            _excelApp.ActiveCell.Select();
            _excelApp.CommandBars.ExecuteMso( "DataModelManage" );
        }


        /// <summary>
        /// Shows and focuses the VBA editor, then raises the EXCEL process whose main window handle
        /// equals the editor's handle. If no process matches, nothing more happens.
        /// </summary>
        public void OpenVbaWindow()
        {
            _excelApp.VBE.MainWindow.Visible = true;
            _excelApp.VBE.MainWindow.SetFocus();
            ProcessHelper.BringProcessToFront( "EXCEL", _excelApp.VBE.MainWindow.HWnd );
        }


        /// <summary>
        /// Finds the component by exact, case-sensitive name in the active workbook's VBA project
        /// and shows its code pane. That pane then becomes the active code pane used by
        /// SelectVbaLine.
        /// </summary>
        public void ActivateVbaModule( string moduleName )
        {
            if( string.IsNullOrEmpty( moduleName ) )
            {
                throw new ArgumentException( "Module name is missing." );
            }

            var module = _excelApp.ActiveWorkbook.VBProject.VBComponents.Cast<Microsoft.Vbe.Interop.VBComponent>().FirstOrDefault( x => x.Name == moduleName );

            if( module == null )
            {
                throw new ApplicationException( "VBA module '" + moduleName + "' not found." );
            }

            module.Activate();
            module.CodeModule.CodePane.Show();
        }


        public void SelectVbaLine( string lineNumber )
        {
            int lineNumberStart;
            int lineNumberEnd;

            if( lineNumber.Contains( ':' ) )
            {
                string[] lineNumbers = lineNumber.Split( ':' );
                int.TryParse( lineNumbers[ 0 ], out lineNumberStart );
                int.TryParse( lineNumbers[ 1 ], out lineNumberEnd );
            }
            else
            {
                int.TryParse( lineNumber, out lineNumberStart );
                lineNumberEnd = lineNumberStart;
            }

            if( lineNumberStart <= 0 || lineNumberEnd <= 0 || lineNumberEnd < lineNumberStart )
            {
                throw new ArgumentException( "Invalid line number '" + lineNumber + "'." );
            }

            _excelApp.VBE.ActiveCodePane.SetSelection( lineNumberStart, 1, lineNumberEnd, 1024 );
        }
    }
}
