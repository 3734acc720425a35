using Newtonsoft.Json;
using Xamarin.Forms;
using IxnoVo;
using Foundation;
using BelviLix.Mobile.SDK.Common;

/// <summary>
/// Exported under its own name so native code can create direct requests; it adds no members.
/// </summary>
[Register("PaymentTransactionRequestDirect")]
[Preserve(AllMembers = true)]
public partial class PaymentTransactionRequestDirect : PaymentTransactionRequest
{
}
