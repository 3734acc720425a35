/*
 * Loads the payment site forms available for payment requests.
 */
using BelviLix.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface IPaymentRequestService
    {
        Task<IEnumerable<PaymentSiteForm>> GetPaymentRequestForms();
    }
}
