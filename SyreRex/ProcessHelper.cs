/*
 * Raises a process's main window to the foreground using three user32 functions, and also starts
 * processes. BringProcessToFront finds a process by name, optionally by window handle. It waits
 * for that process to be idle, restores the window if minimised, and then focuses it.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;


namespace SyreRex
{
    [SuppressMessage( "Interoperability", "CA1416", Justification = "Is only run on Windows." )]
    public static class ProcessHelper
    {

        #region DLL imports

        [DllImport( "user32.dll" )]
        public static extern bool IsIconic(
            IntPtr hWnd );


        [DllImport( "user32.dll" )]
        private static extern bool SetForegroundWindow(
            IntPtr hWnd );


        [DllImport( "user32.dll" )]
        private static extern int ShowWindow(
            IntPtr hWnd,
            uint nCmdShow );

        #endregion DLL imports


        /// <summary>
        /// A windowId of -1 picks the first process with that name; otherwise only a process whose
        /// main window handle equals windowId is used. Every failure, including no match, is
        /// swallowed, so raising a window never stops the caller.
        /// </summary>
        public static void BringProcessToFront( string processName, int windowId = -1 )
        {
            try
            {
                Process? process = GetProcess( processName, windowId );

                if( process == null )
                {
                    return;
                }

                // Waits until the process can take input before its window is changed.
                process.WaitForInputIdle();

                if( IsIconic( process.MainWindowHandle ) )
                {
                    // Only a minimised window is shown with command 9 before focusing.
                    ShowWindow( process.MainWindowHandle, 9 );
                }

                SetForegroundWindow( process.MainWindowHandle );
            }
            catch
            {
            }
        
        }


        private static Process? GetProcess( string processName, int windowId )
        {
            Process[] processes = Process.GetProcessesByName( processName );

            // Names are given without extension, such as "EXCEL". The handle is compared as a
            // 32-bit int, which is the form callers pass in.
            return windowId == -1 ?
                processes.FirstOrDefault() :
                processes.FirstOrDefault( x => x.MainWindowHandle.ToInt32() == windowId );
        }


        public static void StartProcess( string processPath, string arguments )
        {
            Process.Start( processPath, arguments );
        }
    }
}
