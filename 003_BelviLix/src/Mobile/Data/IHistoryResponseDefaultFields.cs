using System;

namespace BelviLix.Mobile.Data
{
    /// <summary>
    /// These are the core history fields. SingleTransactionHistory implements them with public
    /// setters so that deserialization can fill them.
    /// </summary>
    public interface IHistoryResponseDefaultFields
    {
        /// <summary>
        /// RefNum
        /// </summary>
        string RefNum { get; }

        /// <summary>
        /// Command
        /// </summary>
        string Command { get; }

        /// <summary>
        /// Billing Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// MaskedCardNumber
        /// </summary>
        string MaskedCardNumber { get; }

        /// <summary>
        /// Token
        /// </summary>
        string Token { get; }

        /// <summary>
        /// Amount
        /// </summary>
        string Amount { get; }

        /// <summary>
        /// ProcessingFee
        /// </summary>
        string ProcessingFee { get; }

        /// <summary>
        /// RequestAmount
        /// </summary>
        string RequestAmount { get; }

        /// <summary>
        /// Custom01
        /// </summary>
        string Custom01 { get; }

        /// <summary>
        /// Custom02
        /// </summary>
        string Custom02 { get; }

        /// <summary>
        /// Custom03
        /// </summary>
        string Custom03 { get; }

        /// <summary>
        /// OrderId
        /// </summary>
        string OrderId { get; }

        /// <summary>
        /// EnteredDate
        /// </summary>
        string EnteredDate { get; }

        /// <summary>
        /// ResponseAuthCode
        /// </summary>
        string ResponseAuthCode { get; }

        /// <summary>
        /// ResponseResult
        /// </summary>
        string ResponseResult { get; }

        /// <summary>
        /// ResponseError
        /// </summary>
        string ResponseError { get; }

        /// <summary>
        /// Void
        /// </summary>
        string Void { get; }

        /// <summary>
        /// Voidable
        /// </summary>
        string Voidable { get; }

        /// <summary>
        /// Invoice
        /// </summary>
        string Invoice { get; }
    }
}
