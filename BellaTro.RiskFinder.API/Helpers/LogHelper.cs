using System;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using NReco.Logging.File;

namespace BellaTro.RiskFinder.API.Helpers
{
    public static class LogHelper
    {
        /// <summary>
        /// Format a log entry to be written to the log file.
        /// </summary>
        public static string FormatLogEntry(LogMessage msg)
        {
            var sb = new StringBuilder();

            // Custom format
            if (!string.IsNullOrEmpty(msg.Message))
            {
                // Local time at formatting, to millisecond precision.
                sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                sb.Append(' ');
                sb.Append(GetShortLogLevel(msg.LogLevel));
                sb.Append(' ');
                sb.Append('[' + msg.EventId.ToString() + ']');
                sb.Append(' ');
                sb.Append(msg.Message);
            }

            // Append exception as-is
            if (msg.Exception != null)
            {
                sb.AppendLine();
                sb.AppendLine(msg.Exception.ToString());
            }
            
            return sb.ToString();
        }

        private static string GetShortLogLevel(LogLevel logLevel)
        {
            // Levels not listed, such as None, fall back to the upper-cased enum name.
            return logLevel switch
            {
                LogLevel.Trace => "TRACE",
                LogLevel.Debug => "DEBUG",
                LogLevel.Information => "INFO",
                LogLevel.Warning => "WARN",
                LogLevel.Error => "ERROR",
                LogLevel.Critical => "FAIL",
                _ => logLevel.ToString().ToUpper()
            };
        }

        /// <summary>
        /// Filter log messages to bring the log file size down to an acceptable level.
        /// </summary>
        public static bool FilterLogEntry(LogMessage msg)
        {
            // Suppress log entries for requests for pictures (PixiJS sends a lot of requests, if these are not prevented,
            // the log file could get unacceptabley large in a long-running scenario).
            if (msg.LogName == "Microsoft.AspNetCore.Hosting.Diagnostics")
            {
                // Both the start and finish lines of a picture request are dropped, for any id
                // between "inspect" and "picture". Returning false discards the entry.
                if (Regex.IsMatch(msg.Message, "Request starting .*/api/inspect/.*/picture") ||
                    Regex.IsMatch(msg.Message, "Request finished .*/api/inspect/.*/picture")
                    )
                {
                    return false;
                }
            }

            // Everything else is kept, including all other categories.
            return true;
        }
    }
}
