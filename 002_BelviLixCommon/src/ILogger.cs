using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Common
{
    public interface ILogger
    {
        /// <summary>
        /// methodName and lineNumber come from the call site, so callers usually pass only the
        /// first argument.
        /// </summary>
        void LogError(Exception ex, [CallerMemberName] string methodName = null,
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber);

        void LogMessage(string message, [CallerMemberName] string methodName = null,
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber);
    }
}
