/*
 * Resolves the shared ILogger from the DI container on every call.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK
{
    public static class Logger
    {
        public static ILogger Create()
        {
            return DIContainer.Instance.Resolve<ILogger>();
        }
    }
}
