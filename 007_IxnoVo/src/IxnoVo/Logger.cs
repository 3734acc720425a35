/*
 * Forwards error and message logging from a lazily created shared Logger to whatever the iOS SDK's
 * Logger.Create factory returns, calling that factory on every read of WrappedLogger.
 */
using System;
using BelviLix.Common;
using BelviLix.Mobile.iOS.SDK;

namespace IxnoVo
{
    internal class Logger: ILogger
    {
        internal static Logger _instance = null;

        internal ILogger WrappedLogger
        {
            get
            {
                // The full namespace is needed because this class is also named Logger.
                return BelviLix.Mobile.iOS.SDK.Logger.Create();
            }
        }

        internal static Logger Instance
        {
            get
            {
                // Created on first read and reused afterward.
                if (_instance == null)
                    _instance = new Logger();

                return _instance;
            }
        }

        public void LogError(Exception ex, string methodName = null, int lineNumber = -1)
        {
            // Routed through Instance, so any Logger object forwards via the shared one; the
            // defaults null and -1 pass through unchanged.
            Instance.WrappedLogger.LogError(ex, methodName, lineNumber);
        }

        public void LogMessage(string message, string methodName = null, int lineNumber = -1)
        {
            Instance.WrappedLogger.LogMessage(message, methodName, lineNumber);
        }
    }
}
