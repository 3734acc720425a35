/*
 * Logging contract. LogError and LogMessage get the caller's member name and line through caller
 * attributes, with -1 from LoggerConfig as the default line. Info and Error are default members
 * built on LogMessage.
 */
using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Common
{
    public interface ILogger
    {
        void LogError(Exception ex, [CallerMemberName] string methodName = null,
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber);

        void LogMessage(string message, [CallerMemberName] string methodName = null,
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber);

        // The levels the SDK's swipe screen logs at (SwipeSDKViewModel): both are log lines.
        void Info(string message, [CallerMemberName] string methodName = null) => LogMessage(message, methodName);

        /// <summary>
        /// Goes to LogMessage, not LogError, so Error("timeout") logs "Error: timeout". The line
        /// number the compiler supplies there is that of the call inside this interface, not the
        /// caller's.
        /// </summary>
        void Error(string message, [CallerMemberName] string methodName = null) => LogMessage("Error: " + message, methodName);
    }
}
