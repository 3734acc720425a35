/*
 * Provides a static Log method whose empty body discards the message.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Common;

public class SDK
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Log(string message)
    {
    }
}
