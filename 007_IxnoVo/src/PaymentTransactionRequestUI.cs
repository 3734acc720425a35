/*
 * Exports a process selector that sends this request through the SDK-driven UI flow; handler is
 * readonly, so it can only be set during construction.
 */
using System.Diagnostics;
using Newtonsoft.Json;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using IxnoVo;
using Foundation;

[Register("PaymentTransactionRequestUI")]
[Preserve(AllMembers = true)]
public partial class PaymentTransactionRequestUI : PaymentTransactionRequest
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly BelvilixSDKUI handler;

    internal BelvilixSDKUI Handler { get { return handler; } }

    [Export("process")]
    public void ProcessOutOfScope()
    {
        SendOutOfScopeTransactionRequst();
    }
}
