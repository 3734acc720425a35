using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using Xamarin.Forms;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// A request that shows a payment form. Which command it accepts depends on FormVisibilityType.
    /// </summary>
    public interface ISDKVisualRequest : ISDKBaseRequest
    {
        /// <summary>
        /// Processes the request
        /// </summary>
        /// <returns>New page with args filled and requisite data input controls hidden</returns>
        Page ProcessOutOfScope();


        /// <summary>
        /// Indicates a type of visual form to display while processing a transaction
        /// </summary>
        NewTransactionFormVisibilityType FormVisibilityType { get; }
    }
}
