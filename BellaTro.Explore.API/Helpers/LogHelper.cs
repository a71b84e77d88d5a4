/*
 * Builds the text of one entry for the NReco file logger. The entry has a local timestamp, a short
 * level name, the event id in brackets and then the message. Any exception text is appended on the
 * lines that follow.
 */
using NReco.Logging.File;

namespace BellaTro.Explore.API.Helpers
{
    public static class LogHelper
    {
        public static string FormatLogEntry(LogMessage msg)
        {
            System.Text.StringBuilder sb = new();

            // An empty message skips the whole prefix, so an entry with only an exception starts
            // with a blank line and then the exception text.
            if (!string.IsNullOrEmpty(msg.Message))
            {
                sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                sb.Append(' ');
                sb.Append(GetShortLogLevel(msg.LogLevel));
                sb.Append(' ');
                sb.Append("[" + msg.EventId.ToString() + "]");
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

        static string GetShortLogLevel(Microsoft.Extensions.Logging.LogLevel level)
        {
            switch (level)
            {
                case Microsoft.Extensions.Logging.LogLevel.Trace:
                    return "TRACE";
                case Microsoft.Extensions.Logging.LogLevel.Debug:
                    return "DEBUG";
                case Microsoft.Extensions.Logging.LogLevel.Information:
                    return "INFO";
                case Microsoft.Extensions.Logging.LogLevel.Warning:
                    return "WARN";
                case Microsoft.Extensions.Logging.LogLevel.Error:
                    return "ERROR";
                case Microsoft.Extensions.Logging.LogLevel.Critical:
                    return "FAIL";
                default:
                    // Levels outside the six named ones, such as None, fall back to their enum
                    // name in upper case.
                    return level.ToString().ToUpper();
            }
        }
    }
}
