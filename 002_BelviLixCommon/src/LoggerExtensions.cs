using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Common
{
    /// <summary>
    /// The shorter Log forms callers use: a message goes to LogMessage, an exception to LogError.
    /// LogError with a message (no exception) is a message too.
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

        /// <summary>
        /// A message of a part of the program (its category) at a level is logged as a message, under its category.
        /// </summary>
        public static void Log(this ILogger logger, LogCategory category, xCore.LogLevel level, string message, [CallerMemberName] string callingMethod = null)
        {
            logger.LogMessage($"{category} {level}: {message}", callingMethod);
        }

        /// <summary>
        /// A message at a level (005's VP3300DirectService) is logged as a message with its level.
        /// </summary>
        public static void Log(this ILogger logger, string message, xCore.LogLevel level, [CallerMemberName] string methodName = null)
        {
            logger.LogMessage($"{level}: {message}", methodName);
        }

        public static void Log(this ILogger logger, Exception ex, [CallerMemberName] string methodName = null,
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber)
        {
            logger.LogError(ex, methodName, lineNumber);
        }

        /// <summary>
        /// An error told in words (no exception object) is logged as a message.
        /// </summary>
        public static void LogError(this ILogger logger, string message, [CallerMemberName] string methodName = null,
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber)
        {
            logger.LogMessage(message, methodName, lineNumber);
        }
    }

    /// <summary>The parts of the program a log message comes from.</summary>
    public enum LogCategory
    {
        PaymentEngine
    }
}
