using System.Runtime.CompilerServices;

namespace BelviLix.Common;

/// <summary>
/// The platform's half of SDKEventing: an IDTech manager's message reaches the vendor's card-reader callback as the
/// reader's message, from the SDK's own screens (out of scope) and from the custom UI alike.
/// </summary>
public static partial class SDKEventing
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OutOfScope2(ISDKCardReaderCallback SdkCardReaderCallback, IDTechManagerMessage msg)
    {
        SdkCardReaderCallback?.OnMessage(msg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void CustomUI2(ISDKCardReaderCallback SdkCardReaderCallback, IDTechManagerMessage msg)
    {
        SdkCardReaderCallback?.OnMessage(msg);
    }
}
