/*
 * Implements ILogger by discarding everything. LogError and LogMessage have empty bodies, so
 * errors and messages sent here are never recorded, including those sent through ILogger's Info
 * and Error.
 */
using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Common
{
    public class AppLogger: ILogger
    {
        public void LogError(Exception ex, [CallerMemberName] string methodName = null, 
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber)
        {
        }

        public void LogMessage(string message, [CallerMemberName] string methodName = null, 
            [CallerLineNumber] int lineNumber = LoggerConfig.InvalidLineNumber)
        {
        }
    }
}
