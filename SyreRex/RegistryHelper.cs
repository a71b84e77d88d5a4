/*
 * Reads and writes registry keys. It registers a URL scheme under the current user's classes, so
 * that the shell runs a given executable with the link as its argument. It also looks up Excel's
 * program path from the machine-wide App Paths key.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;


namespace SyreRex
{
    [SuppressMessage( "Interoperability", "CA1416", Justification = "Is only run on Windows." )]
    public static class RegistryHelper
    {
        /// <summary>
        /// The empty "URL Protocol" value marks the key as a URL scheme. The command template
        /// passes the whole link as one quoted argument, %1. Running this again opens the same keys
        /// and overwrites the values.
        /// </summary>
        public static void CreateProtocolHandlerKeys( string protocol, string name, string executable )
        {
            //HKEY_CURRENT_USER\Software\Classes\ralbevel
            // Default = "BellaTro Handler"
            //   URL Protocol = ""
            //   shell
            //     open
            //       command
            //         Default = "<executable>" "%1"
            using( RegistryKey protocolKey = Registry.CurrentUser.CreateSubKey( $@"SOFTWARE\Classes\{protocol}" ) )
            {
                protocolKey?.SetValue( "", name );
                protocolKey?.SetValue( "URL Protocol", "" );
                using( RegistryKey commandKey = protocolKey?.CreateSubKey( @"shell\open\command" ) )
                {
                    commandKey?.SetValue( "", $"\"{executable}\" \"%1\"" );
                }
            }
        }


        public static string? GetExcelPath()
        {
            using( RegistryKey excelKey = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\excel.exe" ) )
            {
                // Returns the key's default value, or null when the key is absent.
                return excelKey?.GetValue( null ).ToString();
            }
        }
    }
}
