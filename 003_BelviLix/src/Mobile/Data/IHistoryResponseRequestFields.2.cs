/*
 * Declares the core fields of a transaction history record: reference number, command, card
 * details, amounts, custom fields, order and invoice numbers, and gateway response codes.
 * JsonProperty gives each one an x-prefixed wire name. Every property is a string, including
 * amounts and dates.
 */
using Newtonsoft.Json;

namespace BelviLix.Mobile.Data
{
    public interface IHistoryResponseRequestFields
    {
        [JsonProperty("xPoNum")]
        string PONumber { set; get; }

        [JsonProperty("xExp")]
        string Exp { set; get; }

        /// <summary>
        /// RefNum shares its name with the property in IBaseResponse, but here it carries the
        /// JsonProperty mapping to xRefNum.
        /// </summary>
        [JsonProperty("xRefNum")]
        string RefNum { set; get; }

        [JsonProperty("xCommand")]
        string Command { set; get; }

        [JsonProperty("xName")]
        string Name { set; get; }

        [JsonProperty("xMaskedCardNumber")]
        string MaskedCardNumber { set; get; }

        [JsonProperty("xToken")]
        string Token { set; get; }

        /// <summary>
        /// Amount, RequestAmount and ProcessingFee are strings, so callers must parse them before
        /// doing arithmetic.
        /// </summary>
        [JsonProperty("xAmount")]
        string Amount { set; get; }

        [JsonProperty("xRequestAmount")]
        string RequestAmount { set; get; }

        [JsonProperty("xProcessingFee")]
        string ProcessingFee { set; get; }

        [JsonProperty("xCustom01")]
        string Custom01 { set; get; }

        [JsonProperty("xCustom02")]
        string Custom02 { set; get; }

        [JsonProperty("xCustom03")]
        string Custom03 { set; get; }

        /// <summary>
        /// The wire name ends in an upper-case ID, while the property is OrderId.
        /// </summary>
        [JsonProperty("xOrderID")]
        string OrderId { set; get; }

        [JsonProperty("xEnteredDate")]
        string EnteredDate { set; get; }

        [JsonProperty("xResponseAuthCode")]
        string ResponseAuthCode { set; get; }

        [JsonProperty("xResponseResult")]
        string ResponseResult { set; get; }

        [JsonProperty("xResponseError")]
        string ResponseError { set; get; }

        [JsonProperty("xInvoice")]
        string Invoice { set; get; }

        [JsonProperty("xCardType")]
        string CardType { set; get; }

        [JsonProperty("xDescription")]
        string Description { set; get; }

        [JsonProperty("xResponseAVSCode")]
        string ResponseAVSCode { set; get; }

        [JsonProperty("xResponseBatch")]
        string ResponseBatch { set; get; }
    }
}
