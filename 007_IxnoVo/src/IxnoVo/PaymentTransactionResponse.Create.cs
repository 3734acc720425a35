/*
 * Builds the response the vendor app reads: filled from a processed transaction by
 * ExternalSDKResponseObjectManager.Populate, or marked unsuccessful with an error message; the
 * Export attributes give Objective-C its selector names.
 */
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using Foundation;

namespace IxnoVo
{
    public partial class PaymentTransactionResponse
    {
        /// <summary>The response for a processed transaction, filled as ExternalSDKResponseObjectManager.Populate fills it.</summary>
        public PaymentTransactionResponse(ITransaction t)
        {
            // Populate takes the response by ref, and `this` cannot be passed by ref in a class,
            // so it goes through a local.
            IExternalSDKResponse response = this;
            ExternalSDKResponseObjectManager.Populate(ref response, t);
        }

        [Export("wasApproved")]
        public bool WasApproved { get; set; }

        [Export("responseErrorCode")]
        public int ResponseErrorCode { get; set; }

        [Export("transactionErrorCode")]
        public int TransactionErrorCode { get; set; }

        [Export("resultsText")]
        public string ResultsText { get; set; }

        /// <summary>An unsuccessful response carrying the error message.</summary>
        public PaymentTransactionResponse(string errorMessage)
        {
            IsSuccess = false;
            ErrorMessage = errorMessage;
        }
    }
}
