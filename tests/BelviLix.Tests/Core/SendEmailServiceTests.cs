using System.Collections.Generic;
using System.Net.Http;
using BelviLix.Domain;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Storage;
using Xunit;

namespace BelviLix.Tests.Core
{
    /// <summary>
    /// A payment-request e-mail through SendEmailService and the JSON client (HttpService) to the
    /// e-mail send endpoint of the server stand-in, which keeps what it sends.
    /// </summary>
    public class SendEmailServiceTests
    {
        [Fact]
        public async System.Threading.Tasks.Task PaymentRequestMailIsSent()
        {
            var server = ServerStandIn.Url;
            var service = new SendEmailService(new HttpService(), new UserService(new StorageService()));
            var mail = new CustomSendPaymentRequestEmailTemplateParams("Pay here: https://pay.example/1", "Your payment request",
                new List<string> { "buyer@belvilix.test" }, new List<string> { "merchant@belvilix.test" }, "Seed Merchant");

            var result = await service.SendEmail(new CustomSendPaymentRequestEmailOptions(mail));

            Assert.True(result.IsSuccess, result.ErrorMessage?.Message);
            var sent = await new HttpClient().GetStringAsync(server + "mail");
            Assert.Contains("buyer@belvilix.test", sent);
            Assert.Contains("Your payment request", sent);
        }
    }
}
