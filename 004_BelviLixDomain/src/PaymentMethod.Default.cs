namespace BelviLix.Domain
{
    public partial class PaymentMethod
    {
        /// <summary>
        /// Whether it is its customer's default payment method.
        /// </summary>
        public bool Default { get; set; }
    }
}
