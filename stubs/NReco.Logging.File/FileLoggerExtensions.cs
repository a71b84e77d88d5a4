// Replacement for NReco.Logging.File (not served here): AddFile, which adds the file logger to a logging builder,
// either with a file name or with a configuration section holding "Path", "Append" and "MinLevel".
using Microsoft.Extensions.Configuration;
using NReco.Logging.File;

namespace Microsoft.Extensions.Logging
{
    public static class FileLoggerExtensions
    {
        public static ILoggingBuilder AddFile(this ILoggingBuilder builder, string fileName, Action<FileLoggerOptions>? configure = null)
        {
            var options = new FileLoggerOptions();
            configure?.Invoke(options);
            builder.AddProvider(new FileLoggerProvider(fileName, options));
            return builder;
        }

        public static ILoggingBuilder AddFile(this ILoggingBuilder builder, IConfiguration configuration, Action<FileLoggerOptions>? configure = null)
        {
            // Unlike NReco, FileSizeLimitBytes and MaxRollingFiles are not read.
            var fileName = configuration["Path"];
            if (string.IsNullOrEmpty(fileName))
            {
                return builder;
            }

            return builder.AddFile(fileName, options =>
            {
                if (bool.TryParse(configuration["Append"], out var append))
                {
                    options.Append = append;
                }
                if (Enum.TryParse<LogLevel>(configuration["MinLevel"], out var minLevel))
                {
                    options.MinLevel = minLevel;
                }
                configure?.Invoke(options);
            });
        }
    }
}
