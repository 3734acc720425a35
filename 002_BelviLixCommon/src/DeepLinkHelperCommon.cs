using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
#if __IOS__
using UIKit;
#endif

namespace BelviLix.Common;

public static class DeepLinkHelperCommon
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateTransactionParameters(ref IDeepLinkCardNumberTransactionArgs transactionArgs, Dictionary<string, string> query)
    {
        
    }
}
