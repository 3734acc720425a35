/*
 * Opens the payment request screen in a fresh view-model scope after signing in. From there it
 * sends an enroll request through the sign-up popup and a payment link by text, then reads what
 * the local server received from its mail and sms endpoints. The text case also calls
 * ISendSMSService directly with a number the server refuses, to check that the refusal comes back
 * as a failed result.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Mobile.iOS.SDK.Application;
using BelviLix.Tests.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static BelviLix.Tests.App.AppSteps;

namespace BelviLix.Tests.NewTransaction
{
    /// <summary>
    /// The payment request's enroll request, as the app shows it: signed in as the seed merchant,
    /// the payment request screen from PageResolver and the DI, against the server stand-in.
    /// </summary>
    [Collection("app")]
    public class PaymentRequestTests
    {
        [Fact]
        public async Task EnrollRequestIsMailedFromTheSignUpPopup()
        {
            var app = await SignedIn();

            var resolver = DIContainer.Instance.Resolve<ViewModelResolver>();
            resolver.ResetScope();
            resolver.ResolveStartViewModel(out PaymentRequestViewModel request);
            app.UseRootScreen(DIContainer.Instance.Resolve<IPageResolver>().Resolve(request));
            Assert.True(await WaitFor(() => !request.IsLoading));
            // The popups are pushed as modals on the detail navigation page, so the top of this
            // stack is what the waits below check.
            var modals = ((CKNavigationPage)((CKMasterDetailsPage)app.MainPage).Detail).Navigation.ModalStack;

            request.OpenSignUpPopupPageCommand.Execute(null);
            Assert.True(await WaitFor(() => modals.LastOrDefault() is PaymentSiteEnrollSignUpPopupPage));
            request.Note = "Please enroll us";
            request.SignUpCommand.Execute(null);
            Assert.True(await WaitFor(() => modals.LastOrDefault() is ResultPopupPage));
            Assert.Contains("upgrade request", ((ResultPopupViewModel)modals.Last().BindingContext).Message);

            using var client = new System.Net.Http.HttpClient();
            var mail = System.Text.Json.Nodes.JsonNode.Parse(await client.GetStringAsync(ServerStandIn.Url + "mail")).AsArray();
            // The note becomes the whole mail body, under the subject enrollwithpaymentsite.
            Assert.Contains(mail, m => (string)m["subject"] == "enrollwithpaymentsite" && (string)m["body"] == "Please enroll us");
        }
    
        [Fact]
        public async Task PaymentLinkIsTextedFromTheTextPopup()
        {
            await SignedIn();

            var resolver = DIContainer.Instance.Resolve<ViewModelResolver>();
            resolver.ResetScope();
            resolver.ResolveStartViewModel(out PaymentRequestViewModel request);
            var link = new Uri(BelviLix.Data.ApplicationSettings.PaymentSiteURLBase + "seedform?amount=12.50");
            // The link reaches the text view model as a DI parameter.
            resolver.ResolveViewModel(request, out PaymentSiteTextViewModel text, null, link.ToDIParameter());
            Assert.IsType<PaymentSiteTextPopupPage>(DIContainer.Instance.Resolve<IPageResolver>().Resolve(text));

            text.PhoneNumber = " (555) 010-2030 ";
            // The number is cleaned before sending: " (555) 010-2030 " loses its spaces,
            // parentheses and dash and goes out as "5550102030".
            text.SendTextCommand.Execute(null);

            using var client = new System.Net.Http.HttpClient();
            System.Text.Json.Nodes.JsonArray sent = null;
            Assert.True(await WaitFor(() =>
            {
                // The sms endpoint is fetched again on each poll, because the text may arrive
                // after the command has returned.
                sent = System.Text.Json.Nodes.JsonNode.Parse(client.GetStringAsync(ServerStandIn.Url + "sms").Result).AsArray();
                return sent.Any(m => (string)m["to"] == "5550102030");
            }));
            // Last picks the newest text to this number, in case an earlier one reached the same
            // number in this process.
            var variables = sent.Last(m => (string)m["to"] == "5550102030")["variables"][0];
            Assert.Equal(link.AbsoluteUri, (string)variables["PaymentSiteName"]);
            // The text carries the link and the signed-in seed key as its template variables.
            Assert.Equal("seedkey_1", (string)variables["SecurityKey"]);

            // A number the server refuses comes back as a failed result, not a sent text.
            var refused = await DIContainer.Instance.Resolve<ISendSMSService>().SendPaymentRequestSMS("12", link.AbsoluteUri);
            Assert.False(refused.IsSuccess);
            Assert.Contains("not a valid phone number", refused.ErrorMessage.Error.Message);
        }
    }
}
