/*
 * Writes timestamped, level-tagged lines to a log file through System.Diagnostics.Trace. The
 * constructor registers a file listener, and every Log* method passes through WriteLine, which
 * formats the line and maps the level to a short tag. Trace listeners are shared by the whole
 * process, so each Logger instance adds one more listener. Any other Trace output in the process
 * also reaches the file.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.Extensions.Logging;


namespace SyreRex
{
    [SuppressMessage( "Interoperability", "CA1416", Justification = "Is only run on Windows." )]
    public class Logger
    {
        /// <summary>
        /// Expands environment variables such as %APPDATA% in the path and creates the folder if it
        /// is missing. AutoFlush makes each line reach the file as soon as it is written.
        /// </summary>
        public Logger( string logFile )
        {
            string expandedLogFile = Environment.ExpandEnvironmentVariables( logFile );
            string? logFolder = Path.GetDirectoryName( expandedLogFile );

            if( logFolder != null && !Directory.Exists( logFolder ) )
            {
                Directory.CreateDirectory( logFolder );
            }

            System.Diagnostics.Trace.Listeners.Add( new System.Diagnostics.TextWriterTraceListener( expandedLogFile ) );
            System.Diagnostics.Trace.AutoFlush = true;
        }


        /// <summary>
        /// Maps each named level to a tag of at most five characters, for example Critical to
        /// "FAIL" and Information to "INFO". Any other value, such as LogLevel.None, falls back to
        /// its enum name in upper case ("NONE").
        /// </summary>
        private string GetShortLogLevel( LogLevel logLevel )
        {
            switch( logLevel )
            {
            case LogLevel.Trace:
                return LOG_LEVEL_TRACE;

            case LogLevel.Debug:
                return LOG_LEVEL_DEBUG;

            case LogLevel.Information:
                return LOG_LEVEL_INFORMATION;

            case LogLevel.Warning:
                return LOG_LEVEL_WARNING;

            case LogLevel.Error:
                return LOG_LEVEL_ERROR;

            case LogLevel.Critical:
                return LOG_LEVEL_CRITICAL;

            default:
                return logLevel.ToString().ToUpper();
            }
        }


        private void WriteLine( LogLevel logLevel, string message )
        {
            // Line format is "yyyy-MM-dd HH:mm:ss.fff TAG [0] message" in local time. The "[0]" is
            // a fixed literal.
            System.Diagnostics.Trace.WriteLine( $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {GetShortLogLevel( logLevel )} {"[0]"} {message}" );
        }




        /// <summary>
        /// Short tags written in place of the level names.
        /// </summary>
        private const string LOG_LEVEL_TRACE = "TRACE";
        private const string LOG_LEVEL_DEBUG = "DEBUG";
        private const string LOG_LEVEL_INFORMATION = "INFO";
        private const string LOG_LEVEL_WARNING = "WARN";
        private const string LOG_LEVEL_ERROR = "ERROR";
        private const string LOG_LEVEL_CRITICAL = "FAIL";
        

        public void LogTrace( string message )
        {
            WriteLine( LogLevel.Trace, message );
        }


        public void LogDebug( string message )
        {
            WriteLine( LogLevel.Debug, message );
        }


        public void LogInformation( string message )
        {
            WriteLine( LogLevel.Information, message );
        }


        public void LogWarning( string message )
        {
            WriteLine( LogLevel.Warning, message );
        }


        public void LogError( string message )
        {
            WriteLine( LogLevel.Error, message );
        }


        public void LogCritical( string message )
        {
            WriteLine( LogLevel.Critical, message );
        }
    }
}
