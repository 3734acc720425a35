/*
 * The result returned for every request is a settable property bag: IsSuccess and ErrorMessage
 * give the outcome, and the x-prefixed members hold the transaction's fields, such as reference
 * number, authorization code, masked card number, token and AVS and CVV results. Each x-prefixed
 * member here is a string, so values like xAuthAmount or xDate come as text that callers must
 * parse.
 */
namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// The response object that was initialized in SDK
    /// This object is passed back for all of the request
    /// </summary>
    public partial interface IExternalSDKResponse
    {
        bool IsSuccess { get; set; }

        string ErrorMessage { get; set; }

        string xResult { get; set; }

        string xStatus { get; set; }

        string xError { get; set; }

        string xErrorCode { get; set; }

        string xRefNum { get; set; }

        string xExp { get; set; }

        string xDate { get; set; }

        string xAuthCode { get; set; }

        string xBatch { get; set; }

        string xAvsResultCode { get; set; }

        string xAvsResult { get; set; }

        string xCvvResultCode { get; set; }

        string xCvvResult { get; set; }

        string xAuthAmount { get; set; }

        string xToken { get; set; }

        string xMaskedCardNumber { get; set; }

        string xCardType { get; set; }

        string xInvoice { get; set; }

        string xName { get; set; }

        string xCurrency { get; set; }

        string xEntryMethod { get; set; }

        string xRefNumCurrent { get; set; }
    }
}
