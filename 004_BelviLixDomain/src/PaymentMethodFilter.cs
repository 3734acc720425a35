namespace BelviLix.Domain
{
    /// <summary>
    /// Class that represents a Vault object filtering based on API.
    /// </summary>

    public class PaymentMethodFilter : IPaymentMethodFilter
    {
        /// <summary>
        /// Filter values stay as strings here, including TokenType, rather than using the TokenType
        /// enum.
        /// </summary>
        public bool IsDeleted { get; set; }
        public string CustomerId { get; set; }
        public string PaymentMethodId { get; set; }
        public string Token { get; set; }
        public string TokenType { get; set; }
        public string TokenAlias { get; set; }
    }
}
