// Replacement for NReco.Logging.File (not served here): one log entry as handed to the options' FormatLogEntry and
// FilterLogEntry callbacks (the services' LogHelper).
using Microsoft.Extensions.Logging;

namespace NReco.Logging.File
{
    public readonly struct LogMessage
    {
        /// <summary>The logger's category name.</summary>
        public readonly string LogName;
        /// <summary>The formatted message (may be empty).</summary>
        public readonly string Message;
        public readonly LogLevel LogLevel;
        public readonly EventId EventId;
        public readonly Exception? Exception;

        public LogMessage(string logName, string message, LogLevel logLevel, EventId eventId, Exception? exception)
        {
            LogName = logName;
            Message = message;
            LogLevel = logLevel;
            EventId = eventId;
            Exception = exception;
        }
    }
}
