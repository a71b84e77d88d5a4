// Replacement for NReco.Logging.File (not served here): a logger provider that appends each entry to one log file,
// through the options' FilterLogEntry and FormatLogEntry.
using Microsoft.Extensions.Logging;

namespace NReco.Logging.File
{
    public sealed class FileLoggerProvider : ILoggerProvider
    {
        private readonly object _lock = new();
        private readonly StreamWriter _writer;

        public FileLoggerProvider(string fileName, FileLoggerOptions options)
        {
            Options = options;
            var path = Path.GetFullPath(fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            var stream = new FileStream(path, options.Append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            _writer = new StreamWriter(stream) { AutoFlush = true };
        }

        public FileLoggerOptions Options { get; }

        public ILogger CreateLogger(string categoryName) => new FileLogger(categoryName, this);

        /// <summary>
        /// Entries are written at once on the caller's thread, under a lock and with AutoFlush,
        /// whereas NReco's provider queues them for a background writer.
        /// </summary>
        internal void Write(LogMessage message)
        {
            if (Options.FilterLogEntry != null && !Options.FilterLogEntry(message))
            {
                return;
            }

            var text = Options.FormatLogEntry != null
                ? Options.FormatLogEntry(message)
                : $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{message.LogLevel}] {message.LogName}: {message.Message}" +
                  (message.Exception != null ? Environment.NewLine + message.Exception : string.Empty);
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            lock (_lock)
            {
                _writer.WriteLine(text);
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _writer.Dispose();
            }
        }

        private sealed class FileLogger(string name, FileLoggerProvider provider) : ILogger
        {
            public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

            public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None && logLevel >= provider.Options.MinLevel;

            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
            {
                if (!IsEnabled(logLevel))
                {
                    return;
                }

                provider.Write(new LogMessage(name, formatter(state, exception) ?? string.Empty, logLevel, eventId, exception));
            }
        }
    }
}
