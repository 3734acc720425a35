/*
 * Describes a saved payment method covering both cards (token, expiry, issuer, masked number) and
 * checks (routing and account numbers). A result type returns a collection of them with a
 * NextToken.
 */
using System.Collections.Generic;
using BelviLix.Data;

namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class PaymentMethodDto
    {
        public string PaymentMethodId { get; set; }
        public int Revision { get; set; }
        public string Token { get; set; }
        public string TokenType { get; set; }
        public string TokenAlias { get; set; }
        public string Exp { get; set; }
        public string Issuer { get; set; }
        public string MaskedNumber { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public string CreatedDate { get; set; }
        public bool SetAsDefault { get; set; }
        public string CardType { get; set; }
        public string CustomerId { get; set; }

        /// <summary>
        /// A check's account, as a check payment method is entered (BindableCheckPaymentMethod).
        /// </summary>
        public string AccountName { get; set; }
        /// <summary>
        /// Raw and masked routing and account numbers sit side by side; the raw pair is the
        /// sensitive one.
        /// </summary>
        public string RoutingNumber { get; set; }
        public string MaskedRoutingNumber { get; set; }
        public string AccountNumber { get; set; }
        public string MaskedAccountNumber { get; set; }
        /// <summary>
        /// These are readonly fields, not properties: each new instance captures
        /// ApplicationSettings' software name and version once, and callers cannot overwrite them.
        /// </summary>
        public readonly string SoftwareName = ApplicationSettings.SoftwareName;
        public readonly string SoftwareVersion = ApplicationSettings.SoftwareVersion;
    }

    public class PaymentMethodResult : BaseResponse
    {
        public string NextToken { get; set; }
        public IEnumerable<PaymentMethodDto> PaymentMethods { get; set; }
    }
}
