/*
 * Turns the outcome of an in-scope SDK transaction into an IExternalSDKResponse for the caller.
 * RunProcessInScopeFlow is the entry point. If the request's IsValid flag is false, it returns a
 * failed response that lists the request's ValidationErrors. Otherwise it runs the direct request
 * and copies the resulting transaction onto a fresh response through Populate. Every response this
 * class creates comes from the caller's factory, and any exception in the flow is logged and
 * turned into a generic error response instead of propagating.
 */
namespace BelviLix.Mobile.SDK.Common
{
    using System;
    using BelviLix.Common;
    using ExternalSDK;

    public static class ExternalSDKResponseObjectManager
    {
        /// <summary>
        /// Copies the transaction fields onto the receiver one to one. The transaction must be
        /// non-null, because every line reads a member of t.
        /// </summary>
        public static void Populate(ref IExternalSDKResponse receiver,
                                    ITransaction t)
        {
            receiver.IsSuccess = t.IsSuccess();
            receiver.ErrorMessage = t.Error;
            receiver.xResult = t.Result;
            receiver.xStatus = t.Status;
            // Holds the same value as ErrorMessage above, since both come from t.Error.
            receiver.xError = t.Error;
            receiver.xErrorCode = t.ErrorCode;
            receiver.xRefNum = t.ReferenceNumber;
            // Left null when the transaction has no expiration date object.
            receiver.xExp = t.ExpirationDate?.Value;
            // The "s" format gives the sortable pattern yyyy-MM-ddTHH:mm:ss with no time zone
            // offset.
            receiver.xDate = t.Date.ToString("s");
            receiver.xAuthCode = t.AuthenticationCode;
            receiver.xBatch = t.Batch;
            receiver.xAvsResultCode = t.AvsResultCode;
            receiver.xAvsResult = t.AvsResult;
            receiver.xCvvResultCode = t.CvvResultCode;
            receiver.xCvvResult = t.CVVResult;
            receiver.xAuthAmount = t.AuthorizedAmount;
            receiver.xToken = t.Token;
            receiver.xMaskedCardNumber = t.MaskedCardNumber;
            receiver.xCardType = t.CardType;
            receiver.xInvoice = t.Invoice;
            receiver.xName = t.Name;
            receiver.xCurrency = t.Currency;
            receiver.xEntryMethod = t.EntryMethod;
            receiver.xRefNumCurrent = t.RefNumCurrent;
        }

        /// <summary>
        /// Builds a failed response with IsSuccess false and the given message. Every other field
        /// stays as the factory created it.
        /// </summary>
        public static IExternalSDKResponse CreateErrorResponseWith(
            Func<IExternalSDKResponse> responseObjectFactory,
            string errorMessage)
        {
            var sdkResponse = responseObjectFactory.Invoke();
            sdkResponse.IsSuccess = false;
            sdkResponse.ErrorMessage = errorMessage;
            return sdkResponse;
        }

        /// <summary>
        /// Processes the data within the request. 
        /// </summary>
        /// <param name="request"></param>
        /// <returns>The Object that the service returned</returns>
        private static IExternalSDKResponse ExecuteProcessInScope(
            ISDKDirectRequest request,
            Func<IExternalSDKResponse> responseObjectFactory,
            ILogger logger)
        {
            // This can be null, as SDKDirectRequest returns for unsupported commands and caught
            // errors. Populate then throws while reading its members, and the caller's catch turns
            // that into the generic error response.
            ITransaction sdkTransaction = request.ProcessInScope();

            IExternalSDKResponse externalReponse = responseObjectFactory.Invoke();
            Populate(ref externalReponse, sdkTransaction);

            logger.LogMessage("Process in scope - returning response");
            return externalReponse;
        }

        public static IExternalSDKResponse RunProcessInScopeFlow(
            IExternalSDKRequest request,
            Func<IExternalSDKResponse> responseObjectFactory,
            ILogger logger)
        {
            try
            {
                // validation errors ?
                if (request.IsValid == false)
                {
                    // Joins the validation messages with commas, so errors ["a","b"] end the
                    // message with "Errors: a,b".
                    var errorMessage = "Unable to execute method. " +
                        "Object state is invalid. " +
                        "Errors: " +
                        string.Join(",", request.ValidationErrors);

                    return CreateErrorResponseWith(responseObjectFactory, errorMessage);
                }

                // proceed with the transaction.
                return ExecuteProcessInScope(request.directRequest, responseObjectFactory, logger);
            }
            catch (Exception e)
            {
                // Exceptions are logged, not rethrown, and control falls through to the generic
                // error response below.
                logger.LogMessage("Process in scope - exception in process in scope:");
                logger.LogError(e);
            }

            logger.LogMessage("Process in scope - returning an error response.");
            return CreateErrorResponseWith(responseObjectFactory, "Process in scope " +
                "resulted in an error. Please contact the customer support and" +
                "provide details that were used to make an in scope transaction " +
                "(xKey, xExp, xCommand, etc.)");
        }
    }
}
