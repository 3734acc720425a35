/*
 * Specializes ChargeAmountViewModel without adding members, and each constructor only forwards to
 * its base.
 */
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public class Customer_ChargeAmountViewModel : ChargeAmountViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Customer_ChargeAmountViewModel() : base()
        {
        }

        /// <summary>
        /// Passes the amount straight to the base constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Customer_ChargeAmountViewModel(double amount) : base(amount)
        {
        }
    }
}
