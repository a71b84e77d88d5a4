using System;
using System.Text;
using Microsoft.Extensions.Logging;
using NReco.Logging.File;

namespace BellaTro.SourceInspector.API.Helpers;

/// <summary>
/// Helper class for logging.
/// </summary>
public static class LogHelper
{
    /// <summary>
    /// Formats a log entry.
    /// </summary>
    /// <param name="msg">
    /// The log message.
    /// </param>
    /// <returns>
    /// The formatted log entry.
    /// </returns>
    public static string FormatLogEntry(LogMessage msg)
    {
        var sb = new StringBuilder();

        // An empty message skips the header, so an exception-only entry starts with a line break
        // and an entry with neither is an empty string.
        if (!string.IsNullOrEmpty(msg.Message))
        {
            // Local time at formatting, not the time the event was logged.
            sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            sb.Append(' ');
            sb.Append(GetShortLogLevel(msg.LogLevel));
            sb.Append(' ');
            sb.Append("[" + msg.EventId + "]");
            sb.Append(' ');
            sb.Append(msg.Message);
        }

        if (msg.Exception != null)
        {
            sb.AppendLine();
            sb.AppendLine(msg.Exception.ToString());
        }

        return sb.ToString();
    }

    /// <summary>
    /// Converts the log level to its short representation.
    /// </summary>
    /// <param name="logLevel">
    /// The log level.
    /// </param>
    /// <returns>
    /// The short representation of the log level.
    /// </returns>
    private static string GetShortLogLevel(LogLevel logLevel)
    {
        switch (logLevel)
        {
            case LogLevel.Trace:
                return "TRACE";
            case LogLevel.Debug:
                return "DEBUG";
            case LogLevel.Information:
                return "INFO";
            case LogLevel.Warning:
                return "WARN";
            case LogLevel.Error:
                return "ERROR";
            case LogLevel.Critical:
                return "FAIL";
            // Reached for None or undefined values, e.g. (LogLevel)9 gives "9".
            default:
                return logLevel.ToString().ToUpper();
        }
    }
}
