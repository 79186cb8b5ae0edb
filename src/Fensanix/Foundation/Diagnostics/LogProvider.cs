using System;

namespace Fensanix.Foundation.Diagnostics
{
    /// <summary>
    /// Hands out loggers named after their type. Nothing is written until a console appender is set.
    /// </summary>
    public static class LogProvider
    {
        private static readonly string[] s_levels = { "DEBUG", "INFO", "WARN", "ERROR", "FATAL" };
        private static int s_consoleThreshold = int.MaxValue;

        public static ILog GetLogger(Type type) => new Logger(type.FullName);

        /// <summary>
        /// Lines at or above the given level (DEBUG, INFO, WARN, ERROR or FATAL) go to the console.
        /// </summary>
        public static void SetConsoleAppender(string level)
        {
            int threshold = Array.IndexOf(s_levels, level.ToUpperInvariant());
            if (threshold < 0)
                throw new ArgumentException($"Unknown log level '{level}'", nameof(level));
            s_consoleThreshold = threshold;
        }

        private class Logger : ILog
        {
            private readonly string m_name;

            public Logger(string name) => m_name = name;

            public void Debug(object message) => Write("DEBUG", message, null);

            public void Error(object message, Exception exception) => Write("ERROR", message, exception);

            private void Write(string level, object message, Exception exception)
            {
                if (Array.IndexOf(s_levels, level) < s_consoleThreshold)
                    return;
                Console.Out.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss,fff} {level} {m_name} - {message}{(exception == null ? "" : Environment.NewLine + exception)}");
            }
        }
    }
}
