/*
 * Sends payment-request and payment-site enrollment e-mails, chosen by overload on the options
 * type, and a welcome e-mail to a list of recipients.
 */
using BelviLix.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace BelviLix.Domain
{
    public interface ISendEmailService
    {
        Task<ServiceResult> SendEmail(CustomSendPaymentRequestEmailOptions options);

        Task<ServiceResult> SendEmail(EnrollWithPaymentSiteEmailOptions options);

        Task<ServiceResult> SendWelcomeToBelvilixEmail(List<string> toEmails);
    }
}
