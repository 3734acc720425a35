using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Mobile.Common;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// This  interface is used for in scope methods,
    /// this request will result in NewTransactionArgs being filled in and returned back to the caller of the method, without prompting anything on the UI
    /// DO not create this request without ExternalSDKRequestObjectProvider
    /// </summary>
    public interface ISDKDirectRequest : ISDKBaseRequest
    {
        /// <summary>
        /// Results in NewTransactionArgs becoming read only, and the ITransaction being returned back to the caller of method
        /// </summary>
        ITransaction ProcessInScope();
    }
}
