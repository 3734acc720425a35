/*
 * A Transaction whose payment method type is fixed to TapToPhone through the base constructor.
 */
using BelviLix.Common;

namespace BelviLix.Domain.Models
{
    public class TapToPhoneTransaction : Transaction
    {
        public TapToPhoneTransaction() : base(PaymentMethodType.TapToPhone) { }
    }
}
