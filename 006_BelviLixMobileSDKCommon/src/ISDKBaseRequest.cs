using BelviLix.Domain.Args;
using BelviLix.Mobile.Common;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// State shared by direct and visual requests. Validation fills in IsValid and
    /// ValidationErrors.
    /// </summary>
    public interface ISDKBaseRequest
    {
        /// <summary>
        /// Check if the request is valid and able to be processed inscope or out of scope
        /// </summary>
        bool IsValid { get; set; }


        /// <summary>
        /// All the validation errors stored as an array
        /// </summary>
        string[] ValidationErrors { get; set; }

        /// <summary>
        /// The transaction command that will be passed to process the transaction
        /// </summary>
        string xCommand { get; }


        /// <summary>
        /// Additional arguments to pass, that does not contain credit card number and/or exp 
        /// </summary>
        ISDKTransactionArgs transactionArgs { get; set; }

    }
}
