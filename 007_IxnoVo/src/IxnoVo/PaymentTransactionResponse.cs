/*
 * Carries a payment transaction's outcome to Objective-C callers. The unwrap method pulls the
 * response object out of a notification's userInfo, and the exported properties expose its fields
 * by selector name. Unlike the card reader callback, a missing userInfo or a missing key yields
 * null, so callers must check for nil before reading any field.
 */
using BelviLix.Domain.Args;
using BelviLix.Mobile.iOS.SDK;
using BelviLix.Mobile.SDK.Common;
using Foundation;

namespace IxnoVo
{
    [Register("PaymentTransactionResponse")]
    public partial class PaymentTransactionResponse : NSObject, IExternalSDKResponse
    {
        /// <summary>
        /// The public parameterless constructor lets other code create an empty response and then
        /// fill it through the property setters.
        /// </summary>
        public PaymentTransactionResponse() { }

        [Export("unwrap:notification")]
        public static PaymentTransactionResponse EventArgsFromNSNotification(NSNotification aNotification)
        {
            var userInfo = aNotification.UserInfo;

            if (userInfo == null)
            {
                Logger.Instance.LogMessage("Notification userInfo is empty.");
                // Returning null here, not an empty response, is how a caller tells "no result
                // delivered" apart from a result with empty fields.
                return null;
            }

            if (!userInfo.ContainsKey(new NSString("processOutOfScopeResult_Notification_Key")))
            {
                Logger.Instance.LogMessage("Notification userInfo does not contain a key processOutOfScopeResult_Notification_Key");
                return null;
            }

            Logger.Instance.LogMessage($"Unwrapping notification userInfo...");
            // The explicit cast throws InvalidCastException if the object under the key is of
            // another type.
            var args = (PaymentTransactionResponse)userInfo[new NSString("processOutOfScopeResult_Notification_Key")];

            Logger.Instance.LogMessage($"Unwrapped notification user info, sending results...");
            return args;
        }

        /// <summary>
        /// Export on a read-write property exposes both getter and setter, so Objective-C code can
        /// also change these values.
        /// </summary>
        [Export("isSuccess")]
        public bool IsSuccess { get; set; }

        [Export("errorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The x-prefixed fields are plain strings, stored and returned as given, with no parsing
        /// or validation in this class.
        /// </summary>
        [Export("xResult")]
        public string xResult { get; set; }

        [Export("xStatus")]
        public string xStatus { get; set; }

        [Export("xError")]
        public string xError { get; set; }

        [Export("xErrorCode")]
        public string xErrorCode { get; set; }

        [Export("xRefNum")]
        public string xRefNum { get; set; }

        [Export("xExp")]
        public string xExp { get; set; }

        [Export("xDate")]
        public string xDate { get; set; }

        [Export("xAuthCode")]
        public string xAuthCode { get; set; }

        [Export("xBatch")]
        public string xBatch { get; set; }

        [Export("xAvsResultCode")]
        public string xAvsResultCode { get; set; }

        [Export("xAvsResult")]
        public string xAvsResult { get; set; }

        [Export("xCvvResultCode")]
        public string xCvvResultCode { get; set; }

        [Export("xCvvResult")]
        public string xCvvResult { get; set; }

        [Export("xAuthAmount")]
        public string xAuthAmount { get; set; }

        [Export("xToken")]
        public string xToken { get; set; }

        [Export("xMaskedCardNumber")]
        public string xMaskedCardNumber { get; set; }

        [Export("xCardType")]
        public string xCardType { get; set; }

        [Export("xInvoice")]
        public string xInvoice { get; set; }

        [Export("xName")]
        public string xName { get; set; }

        [Export("xCurrency")]
        public string xCurrency { get; set; }

        [Export("xEntryMethod")]
        public string xEntryMethod { get; set; }

        [Export("xRefNumCurrent")]
        public string xRefNumCurrent { get; set; }
    }
}
