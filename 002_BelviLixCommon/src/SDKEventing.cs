/*
 * Gives two public static entry points. Each forwards the reader callback and message unchanged to
 * OutOfScope2 or CustomUI2.
 */
using BelviLix.SDK;
using System.Runtime.CompilerServices;

namespace BelviLix.Common;

public static partial class SDKEventing
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void OutOfScope(ISDKCardReaderCallback SdkCardReaderCallback, IDTechManagerMessage msg)
    {
        OutOfScope2(SdkCardReaderCallback, msg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CustomUI(ISDKCardReaderCallback SdkCardReaderCallback, IDTechManagerMessage msg)
    {
        CustomUI2(SdkCardReaderCallback, msg);
    }
}
