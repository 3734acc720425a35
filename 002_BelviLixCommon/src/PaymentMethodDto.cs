/*
 * Holds one stored payment method: its token details, masked card data, billing name and address,
 * and owning customer.
 */
namespace BelviLix.Common
{
    public class PaymentMethodDto : IPaymentMethodDto
    {
        /// <summary>
        /// SoftwareName and SoftwareVersion are readonly fields with no initializer here, so only a
        /// constructor can set them; object initializers cannot.
        /// </summary>
        public readonly string SoftwareName;
        public readonly string SoftwareVersion;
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
    }
}
