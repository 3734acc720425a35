using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Common
{
    /// <summary>
    /// The shorter Log forms callers use: a message goes to LogMessage, an exception to LogError.
    /// </summary>
    public static class LoggerExtensions
    {
        /// <summary>
        /// A metric is logged as a message.
        /// </summary>
        public static void LogMetric(this ILogger logger, string metric) => logger.LogMessage(metric);

        public static void Log(this ILogger logger, string message, [CallerMemberName] string methodName = null,
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber)
        {
            logger.LogMessage(message, methodName, lineNumber);
        }

        public static void Log(this ILogger logger, Exception ex, [CallerMemberName] string methodName = null,
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber)
        {
            logger.LogError(ex, methodName, lineNumber);
        }
    }
}
