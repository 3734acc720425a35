/*
 * Holds one transaction history record with every field as a settable string, plus extension
 * checks that turn those strings into yes or no answers. IsApproved and IsVoid read a record's
 * ResponseResult and Void. IsStatusSuccess reads the xStatus of a whole
 * TransactionHistoryResponse. Each returns false for a null target instead of throwing.
 */
using BelviLix.Common;


using System;

namespace BelviLix.Mobile.Data
{
    public static class HistoryExtensions
    {
        /// <summary>
        /// Case-sensitive, so "approved" gives false. The literal matches ApprovedStatus.
        /// </summary>
        public static bool IsApproved(this SingleTransactionHistory h) => h?.ResponseResult?.Equals("Approved") ?? false;
        /// <summary>
        /// Only the exact string "1" counts as void; values such as "true" do not.
        /// </summary>
        public static bool IsVoid(this SingleTransactionHistory h) => h != null && h.Void == "1";
        /// <summary>
        /// Lower-cases with the current culture before comparing, so "Success" and "SUCCESS" both
        /// pass.
        /// </summary>
        public static bool IsStatusSuccess(this TransactionHistoryResponse h) { return h?.xStatus?.ToLower().Equals("success") ?? false; }
    }

    /// <summary>
    /// Plain auto-properties satisfy every listed interface at once, so one instance can be passed
    /// to code expecting any of them.
    /// </summary>
    public class SingleTransactionHistory : ISingleTransactionHistory, IHistoryResponseDefaultFields, IHistoryResponseRequestFields, IHistoryResponseRequestBillingFields, IHistoryResponseRequestShippingFields
    {

        public string RefNum { get; set; }
        public string Command { get; set; }
        public string Name { get; set; }
        public string MaskedCardNumber { get; set; }
        public string Token { get; set; }
        public string Amount { get; set; }
        public string ProcessingFee { get; set; }
        public string RequestAmount { get; set; }
        public string Custom01 { get; set; }
        public string Custom02 { get; set; }
        public string Custom03 { get; set; }
        public string OrderId { get; set; }
        public string EnteredDate { get; set; }
        public string ResponseAuthCode { get; set; }
        
        /// <summary>
        /// Known ResponseResult values. The property itself is a free string and is never checked
        /// against them.
        /// </summary>
        public const string ApprovedStatus = "Approved";
        public const string DeclinedStatus = "Declined";
        public const string ErrorStatus = "Error";
        public const string InProgress = "InProgress";
        public string ResponseResult { get; set; }

        public string ResponseError { get; set; }
        public string Void { get; set; }
        public string Voidable { get; set; }
        public string Invoice { get; set; }

        public string BillFirstName { get; set; }
        public string BillMiddleName { get; set; }
        public string BillLastName { get; set; }
        public string ShipFirstName { get; set; }
        public string ShipMiddleName { get; set; }
        public string ShipLastName { get; set; }
        public string CardType { get; set; }
        public string BillCompany { get; set; }
        public string BillStreet { get; set; }
        public string BillCity { get; set; }
        public string BillZip { get; set; }
        public string BillState { get; set; }
        public string BillCountry { get; set; }
        public string BillPhone { get; set; }
        public string ShipCompany { get; set; }
        public string ShipStreet { get; set; }
        public string ShipCity { get; set; }
        public string ShipZip { get; set; }
        public string ShipState { get; set; }
        public string ShipCountry { get; set; }
        public string ShipPhone { get; set; }
        public string Exp { get; set; }
        public string Description { get; set; }
        public string PONumber { get; set; }
        public string BillEmail { get; set; }
        public string ResponseAVSCode { get; set; }
        public string ResponseBatch { get; set; }
    }
}
