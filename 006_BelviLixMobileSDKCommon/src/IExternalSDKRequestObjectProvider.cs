using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// Interface to provide the loosely coupled, external SDK request object
    /// Use this interface to start a transaction/process a request from external application
    /// </summary>
    public interface IExternalSDKRequestObjectProvider
    {
        /// <summary>
        /// This method will return a request object that we called in scope request.
        /// This request will be directly processed without a prompt/form being displayed,
        /// NOTE: Always use IsValid and ValidationErrors to validate the request
        /// </summary>
        ISDKDirectRequest ProvideInScope(string xCommand, ISDKTransactionArgs transactionArgs);



        /// <summary>
        /// This method will return a request object that we called out scope request,
        /// Usage of this request will display a form to process a transaction, Built in form includes all styling and erorr validation
        /// 
        /// NOTE: Always use IsValid and ValidationErrors to validate the request,
        /// You cannot have out of scope xCommands in build in form request method
        /// </summary>
        ISDKVisualRequest ProvideOutOfScopeRequest(string xCommand, ISDKTransactionArgs transactionArgs);
    }
}
