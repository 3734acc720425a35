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
            var modals = ((CKNavigationPage)((CKMasterDetailsPage)app.MainPage).Detail).Navigation.ModalStack;

            request.OpenSignUpPopupPageCommand.Execute(null);
            Assert.True(await WaitFor(() => modals.LastOrDefault() is PaymentSiteEnrollSignUpPopupPage));
            request.Note = "Please enroll us";
            request.SignUpCommand.Execute(null);
            Assert.True(await WaitFor(() => modals.LastOrDefault() is ResultPopupPage));
            Assert.Contains("upgrade request", ((ResultPopupViewModel)modals.Last().BindingContext).Message);

            using var client = new System.Net.Http.HttpClient();
            var mail = System.Text.Json.Nodes.JsonNode.Parse(await client.GetStringAsync(ServerStandIn.Url + "mail")).AsArray();
            Assert.Contains(mail, m => (string)m["subject"] == "enrollwithpaymentsite" && (string)m["body"] == "Please enroll us");
        }
    }
}
