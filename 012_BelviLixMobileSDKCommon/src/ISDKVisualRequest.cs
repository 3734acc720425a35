/*
 * Extends the base SDK request with a Xamarin.Forms page produced for out-of-scope handling and a
 * new-transaction form visibility setting.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using BelviLix.Common;
using CKExecutionContext = BelviLix.Mobile.Common.ExecutionContext;

namespace BelviLix.Mobile.SDK.Common
{
    public interface ISDKVisualRequest : ISDKBaseRequest
    {
        Page ProcessOutOfScope();

        NewTransactionFormVisibilityType FormVisibilityType { get; }
    }
}
