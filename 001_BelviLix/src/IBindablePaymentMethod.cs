/*
 * A payment method that a view binds to: popup and default flags, a validity check, and async save
 * and delete operations.
 */
using BelviLix.Domain;
using System.Threading.Tasks;

namespace BelviLix
{
    public partial interface IBindablePaymentMethod
    {
        bool IsPopupOpen { get; set; }
        bool IsNew { get; set; }
        bool SetAsDefault { get; set; }
        PaymentMethod originPaymentMethod { get; }

        bool IsPaymentMethodValid();

        Task DeletePaymentMethod();

        Task SavePaymentMethod();

        bool IsCheck { get; }
    }
}
