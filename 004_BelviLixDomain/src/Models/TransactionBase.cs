/*
 * Holds the fields of a processed transaction as plain settable strings and values, plus a payment
 * method type that can only be set through the constructor. Both constructors start with the
 * signature prompt turned on.
 */
using BelviLix.Common;
using System;

namespace BelviLix.Domain.Models
{
    public class TransactionBase : ITransaction
    {
        public string AuthorizedAmount { get; set; }
        public string ReferenceNumber { get; set; }
        public string AccountNumber { get; set; }
        public string AuthenticationCode { get; set; }
        public string CVVResult { get; set; }
        public DateTime Date { get; set; }
        public ExpirationDate ExpirationDate { get; set; }
        public string Result { get; set; }
        public string Status { get; set; }
        public string Error { get; set; }
        public string ErrorCode { get; set; }
        public string Batch { get; set; }
        public string AvsResultCode { get; set; }
        public string AvsResult { get; set; }
        public string CvvResultCode { get; set; }
        public string Token { get; set; }
        public string MaskedCardNumber { get; set; }
        public string CardType { get; set; }
        public bool HasToAskForSignature { get; set; }
        public string AddressResult { get; set; }
        public string Invoice { get; set; }
        public string CustomerNumber { get; set; }
        public string Command { get; set; }
        public string MerchName { get; set; }
        public string OrigType { get; set; }

        /// <summary>
        /// Gets or sets cardholder name.
        /// </summary>
        public string Name { get; set; }
        public string Currency { get; set; }
        public string EntryMethod { get; set; }
        public string RefNumCurrent { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionBase" /> class.
        /// </summary>
        public TransactionBase()
        {
            // Signature is requested by default; a caller must clear this flag to skip the prompt.
            HasToAskForSignature = true;
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the signature default still applies.
        /// </summary>
        public TransactionBase(PaymentMethodType paymentMethodType) : this()
        {
            PaymentMethodType = paymentMethodType;
        }

        /// <summary>
        /// Get-only auto property, assignable only in a constructor, so the parameterless
        /// constructor leaves it at the enum's default value.
        /// </summary>
        public PaymentMethodType PaymentMethodType { get; }
    }
}
