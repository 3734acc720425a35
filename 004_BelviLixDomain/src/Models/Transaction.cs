/*
 * Concrete transaction type whose constructors only forward to the base class.
 */
namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Represent Transaction model
    /// </summary>
    public partial class Transaction : TransactionBase {   
        public Transaction() { }

        public Transaction(PaymentMethodType paymentMethodType) : base(paymentMethodType) { }
    }
}
