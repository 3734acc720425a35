/*
 * Adds a LogCustom extension to ILogger whose body is empty, so calling it has no effect.
 */
using BelviLix.Common;

using System.Runtime.CompilerServices;

namespace BelviLix.Common;

public static class LoggerExtensionsCustomUI
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LogCustom(this ILogger logger, string message)
    {
    }
}
