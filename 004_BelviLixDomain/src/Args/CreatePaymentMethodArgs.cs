namespace BelviLix.Domain.Args
{
    /// <summary>
    /// A payment method to add to a customer.
    /// </summary>
    public class CreatePaymentMethodArgs
    {
        public int CustomerId { get; set; }

        public PaymentMethod PaymentMethod { get; set; }
    }
}
