using System;
using Autofac;
using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// Static logging for code with no view model's logger at hand: the app's ILogger.
    /// </summary>
    public static class Logging
    {
        public static void LogException(Exception exception, string message)
        {
            if (!DIContainer.Instance.TryResolve(out ILogger logger))
                return;
            logger.LogMessage(message);
            logger.LogError(exception);
        }
    }
}
