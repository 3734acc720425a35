/*
 * Carries one stored payment method back to the caller as a BaseResponse that also implements
 * IPaymentMethodDto, pairing a card token with its display and billing data.
 */
using BelviLix.Common;

namespace BelviLix.Common
{
    public class PaymentMethodResult : BaseResponse, IPaymentMethodDto
    {
        /// <summary>
        /// Readonly fields with inline initializers, so every instance holds these same two values
        /// and they cannot be reassigned after construction.
        /// </summary>
        public readonly string SoftwareName = "Mobile Appp";
        public readonly string SoftwareVersion = "1.0";
        public string PaymentMethodId
        {
            get; set;
        }
        public int Revision
        {
            get; set;
        }
        public string Token
        {
            get; set;
        }
        public string TokenType
        {
            get; set;
        }
        public string TokenAlias
        {
            get; set;
        }
        /// <summary>
        /// Kept as a string, as is CreatedDate; no date parsing happens here, so the format is
        /// whatever the sender supplies.
        /// </summary>
        public string Exp
        {
            get; set;
        }
        public string Issuer
        {
            get; set;
        }
        public string MaskedNumber
        {
            get; set;
        }
        public string Name
        {
            get; set;
        }
        public string Street
        {
            get; set;
        }
        public string Zip
        {
            get; set;
        }
        public string CreatedDate
        {
            get; set;
        }
        public bool SetAsDefault
        {
            get; set;
        }
        public string CardType
        {
            get; set;
        }
        public string CustomerId
        {
            get; set;
        }
    }
}
