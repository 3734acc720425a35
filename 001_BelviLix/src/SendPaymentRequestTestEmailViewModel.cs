/*
 * Creates a payment-site email view model marked as a test send, passing four services and a fixed
 * link to the base class.
 */
using BelviLix.Domain;
using BelviLix.Domain.Services;
using System;

namespace BelviLix
{
    public class SendPaymentRequestTestEmailViewModel : PaymentSiteEmailViewModel
    {
        public SendPaymentRequestTestEmailViewModel(IPrincipalService principalService, IUserService userService, ISettingService settingService, ISendEmailService sendEmailService) 
            : base(principalService, userService, settingService, sendEmailService, new Uri("https://secure.belvilix.com/exampleLink"))
        {
            // This flag is set only after the base constructor has finished.
            isTestEmail = true;
        }
    }
}
