using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BelviLix.Domain.Args;
using Xamarin.Forms;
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
