// Replacement for NReco.Logging.File (not served here): the settings of the file logger.
using Microsoft.Extensions.Logging;

namespace NReco.Logging.File
{
    public class FileLoggerOptions
    {
        /// <summary>Append to an existing log file (true) or start it anew (false).</summary>
        public bool Append { get; set; } = true;

        /// <summary>Entries below this level are not written.</summary>
        public LogLevel MinLevel { get; set; } = LogLevel.Trace;

        /// <summary>Turns an entry into the text written; without it the entry's level, category and message.</summary>
        public Func<LogMessage, string>? FormatLogEntry { get; set; }

        /// <summary>Returns false for entries that are not to be written.</summary>
        public Func<LogMessage, bool>? FilterLogEntry { get; set; }
    }
}
