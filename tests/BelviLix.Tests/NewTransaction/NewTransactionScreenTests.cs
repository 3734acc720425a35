/*
 * Drives the new-transaction flow through view models and pages as a user would. Each test signs
 * in, builds a fresh view-model scope, puts the home screen at the root, picks a process type and
 * amount, and continues to the form. OpenForm, Card and Processed are the shared steps; Processed
 * also closes the success popup, so the next form opens with no modal showing. Results are checked
 * on the screens and again at the local server, through TransactionService details, the gateway
 * report, the mail endpoint, or the URLs Launcher recorded.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain.Services;
using BelviLix.Mobile.iOS.SDK.Application;
using BelviLix.Tests.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static BelviLix.Tests.App.AppSteps;

namespace BelviLix.Tests.NewTransaction
{
    /// <summary>
    /// The new-transaction screens, the payment request and the deep link as the app shows them:
    /// started as the iOS host starts it, signed in as the seed merchant, then through the pages
    /// and view models that PageResolver and the DI give, against the server stand-in.
    /// </summary>
    [Collection("app")]
    public class NewTransactionScreenTests
    {
        /// <summary>
        /// The red button's new transaction: the home screen with the amount, then the form.
        /// </summary>
        private static async Task<SaleViewModel> OpenForm(BelvilixApplication app, TransactionProcessType type, double amount)
        {
            var resolver = DIContainer.Instance.Resolve<ViewModelResolver>();
            // A new scope, so the home view model and the form are not reused from an earlier test
            // or loop pass.
            resolver.ResetScope();
            resolver.ResolveStartViewModel(out HomeViewModel home);
            app.UseRootScreen(DIContainer.Instance.Resolve<IPageResolver>().Resolve(home));
            WaitUntilSettled(); // the screen's user settings (its default type) have loaded
            // Set only after the settings have loaded, so the loaded default type does not replace
            // the type chosen here.
            home.SelectedProcessType = type;
            home.ChargeAmountModel.AmountNumeric = amount;
            home.ContinueToTransactionFormCommand.Execute(null);
            // The form page is waited for, not read right after the command returns.
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is NewTransactionPage));
            return (SaleViewModel)((NewTransactionPage)Detail(app).CurrentPage).ViewModel;
        }

        private static void Card(SaleViewModel sale, string number)
        {
            sale.CardNumber = number;
            // Two years ahead keeps the expiry valid; with CVV 123 the keyed card is complete.
            sale.ExpirationDate = DateTime.Today.AddYears(2);
            sale.CVV = "123";
        }

        private static async Task<TransactionProcessedViewModel> Processed(BelvilixApplication app, SaleViewModel sale)
        {
            sale.ProcessTransactionCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is TransactionProcessedPopup));
            var processed = (TransactionProcessedViewModel)TopModal(app).BindingContext;
            // The popup must be closed because the next OpenForm expects no modal on top, which
            // the following wait confirms.
            processed.CloseTransactionProcessedPopup.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) == null));
            return processed;
        }

        [Fact]
        public async Task TwoKeyedSalesShowTheirReferenceNumbersAndReachTheReport()
        {
            var app = await SignedIn();
            var refs = new System.Collections.Generic.List<string>();
            foreach (var amount in new[] { 12.34, 56.78 })
            {
                var sale = await OpenForm(app, TransactionProcessType.Charge, amount);
                Card(sale, "4111 1111 1111 1111");
                var processed = await Processed(app, sale);
                // The popup shows the amount with a dollar sign and two decimals, so 12.34 shows
                // as "$12.34".
                Assert.Equal($"${amount:0.00}", processed.AuthorizedAmount);
                refs.Add(processed.ReferenceNumber);
            }

            Assert.NotEqual(refs[0], refs[1]);
            var service = DIContainer.Instance.Resolve<ITransactionService>();
            for (var i = 0; i < 2; i++)
            {
                // Reference numbers are numeric strings and are parsed to double for the details
                // call.
                var details = await service.GetTransactionDetails(double.Parse(refs[i]));
                Assert.True(details.IsSuccess, details.ErrorMessage?.Message);
                // Index i pairs each reference with the amount it was sold for; the two are
                // compared to 2 decimal places.
                Assert.Equal(new[] { 12.34, 56.78 }[i], details.Data.Amount, 2);
            }
        }

        [Fact]
        public async Task AnEmptyAmountOrABadCardIsRefusedWithItsOwnMessageAndCancelGoesBackToTheAmount()
        {
            var app = await SignedIn();
            var resolver = DIContainer.Instance.Resolve<ViewModelResolver>();
            resolver.ResetScope();
            resolver.ResolveStartViewModel(out HomeViewModel home);
            // With no amount entered, the home screen's continue command is disabled.
            Assert.False(home.ContinueToTransactionFormCommand.CanExecute(null));

            var sale = await OpenForm(app, TransactionProcessType.Charge, 5);
            Card(sale, "4111 1111 1111 1112");
            sale.ProcessTransactionCommand.Execute(null);
            // The card number fails the form's own check, so the error is shown on the field and
            // no popup opens.
            Assert.Equal(NewTransaction_ValidationMessages.CardNumber, sale.CardNumberError);
            Assert.Null(TopModal(app));
            // The left navigation text cancels the form and returns to the home page.
            sale.LeftTextClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is HomePage));
        }

        [Fact]
        public async Task CheckSaleAndGiftIssueAndRedeemGoThroughAndAnOverdrawnGiftIsDeclined()
        {
            var app = await SignedIn();
            var check = await OpenForm(app, TransactionProcessType.Charge, 30);
            // The check option is usable only when both IsCheckEnabled and IsCheckApplied are
            // true; both are awaited because they turn true after the form has opened.
            Assert.True(await WaitFor(() => check.IsCheckEnabled && check.IsCheckApplied));
            check.SelecetCheckCommand.Execute(null);
            check.AccountName = "Casey Customer";
            check.RoutingNumber = "021000021";
            check.AccountNumber = "123456789";
            Assert.False(string.IsNullOrEmpty((await Processed(app, check)).ReferenceNumber));

            // Builds a 16-digit gift number from a time-based suffix, so each run issues a new
            // card. For Ticks "638000000123456789", Substring(6, 12) gives "000123456789" and the
            // number becomes "6000000123456789".
            var gift = "6000" + DateTime.Now.Ticks.ToString().Substring(6, 12);
            var issue = await OpenForm(app, TransactionProcessType.GiftIssue, 50);
            issue.CardNumber = gift;
            // Issues 50 and then redeems 20 on the same number; Processed closes each result
            // popup.
            await Processed(app, issue);

            var redeem = await OpenForm(app, TransactionProcessType.GiftRedeem, 20);
            redeem.CardNumber = gift;
            await Processed(app, redeem);

            // 100 exceeds the 50 that was issued, so this redeem is declined.
            var overdrawn = await OpenForm(app, TransactionProcessType.GiftRedeem, 100);
            overdrawn.CardNumber = gift;
            overdrawn.ProcessTransactionCommand.Execute(null);
            // A decline shows the result popup, not the processed popup that Processed waits for,
            // so Processed is not used here.
            Assert.True(await WaitFor(() => TopModal(app) is ResultPopupPage));
            Assert.StartsWith("Declined", ((ResultPopupViewModel)TopModal(app).BindingContext).Message);
        }

        [Fact]
        public async Task AnAuthOnlyFromTheFormIsCapturedFromItsDetails()
        {
            var app = await SignedIn();
            var auth = await OpenForm(app, TransactionProcessType.AuthOnly, 25);
            Card(auth, "4111 1111 1111 1111");
            var processed = await Processed(app, auth);
            Assert.Equal("Authorization Processed", processed.ProcessResultMessage);

            // Opens the history details of the authorization by its reference number and pushes
            // them onto the app's navigation.
            var details = HistoryDetailsViewModel.Create(double.Parse(processed.ReferenceNumber), false);
            await DIContainer.Instance.Resolve<INavigationPage>().PushProviderAsync(DIContainer.Instance.Resolve<IPageResolver>().Resolve(details));
            // Capture is offered only once the details have loaded and show the authorization as
            // capturable.
            Assert.True(await WaitFor(() => !details.IsLoading && details.CanCapture));
            details.CaptureCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CapturePage));
            var capture = (CaptureViewModel)Detail(app).CurrentPage.BindingContext;
            capture.CaptureCommand.Execute(null);
            Assert.False(capture.CaptureCommand.CanExecute(null)); // no second capture while the first runs
            Assert.True(await WaitFor(() => TopModal(app) is ResultPopupPage));
            var result = (ResultPopupViewModel)TopModal(app).BindingContext;
            Assert.Equal("Transaction Captured", result.Message);
            var captured = HistoryDetailsViewModel.Create(double.Parse(result.ReferenceNumber), false);
            await DIContainer.Instance.Resolve<INavigationPage>().PushProviderAsync(DIContainer.Instance.Resolve<IPageResolver>().Resolve(captured));
            Assert.True(await WaitFor(() => !captured.IsLoading));
            // The captured transaction keeps the 25 that was authorized and can then be refunded.
            Assert.Equal(("$25.00", true), (captured.Amount, captured.CanRefund));
        }

        [Fact]
        public async Task ASaleWithADescriptionAndACountryIsSignedAndAllReachTheGateway()
        {
            var app = await SignedIn();
            var sale = await OpenForm(app, TransactionProcessType.Charge, 7.5);
            Card(sale, "4111 1111 1111 1111");
            // The description is set on the advanced options page and applied with Done, which
            // returns to the form.
            sale.OpenAdvancedOptionsCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is AdvancedOptionsPage));
            sale.AdvancedOptionsViewModel.TransactionDetails.Description = "Table 4";
            sale.AdvancedOptionsViewModel.DoneCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is NewTransactionPage));
            // The country is chosen by executing the click command of Canada in the picker's
            // filtered list.
            sale.OpenCountryPickerCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CountryPickerPage));
            ((CountryPickerViewModel)Detail(app).CurrentPage.BindingContext).Filtered.First(c => c.Name == "Canada").ItemClickedCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is NewTransactionPage));

            sale.ProcessTransactionCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is TransactionProcessedPopup));
            var processed = (TransactionProcessedViewModel)TopModal(app).BindingContext;
            Assert.True(processed.IsSignatureVisible);
            processed.OpenSignaturePageCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is SignaturePage));
            var signature = (SignatureViewModel)TopModal(app).BindingContext;
            // Saving is disabled until the pad holds a signature.
            Assert.False(signature.SaveSignatureCommand.CanExecute(null));
            // RendererHook gives the pad the bytes {1, 2, 3} as its signature image.
            TopModal(app).FindByName<CKSignaturePad>("signaturePad").RendererHook(new byte[] { 1, 2, 3 });
            signature.SaveSignatureCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) == null && Detail(app).CurrentPage is HomePage));

            using var client = new System.Net.Http.HttpClient();
            // The gateway's report for this reference number is read straight from the local
            // server with the seed key.
            var report = await client.GetStringAsync(ServerStandIn.Url + "x1.payments.example/gateway?xCommand=report:transaction&xKey=seedkey_1&xRefNum=" + processed.ReferenceNumber);
            // "AQID" is the Base64 form of the bytes {1, 2, 3}, so the signature reached the
            // gateway.
            Assert.Contains("AQID", report);
            Assert.Contains("Table", report);
            // The billing country appears percent-encoded inside JSON: %22 is a quote and %3A is a
            // colon, which gives xBillCountry":"Canada".
            Assert.Contains("xBillCountry%22%3A%22Canada%22", report);
        }

        [Fact]
        public async Task PaymentLinkIsCopiedAndEmailed()
        {
            var app = await SignedIn();
            var resolver = DIContainer.Instance.Resolve<ViewModelResolver>();
            resolver.ResetScope();
            resolver.ResolveStartViewModel(out PaymentRequestViewModel request);
            app.UseRootScreen(DIContainer.Instance.Resolve<IPageResolver>().Resolve(request));
            // The link can only be built once the payment site's form has loaded and has a path.
            Assert.True(await WaitFor(() => !request.IsLoading && !string.IsNullOrEmpty(request.CurrentForms?.FormPath)));

            request.CopyPaymentLinkCommand.Execute(null);
            // The clipboard is polled until it holds a link that starts with the form URL.
            Assert.True(await WaitFor(() => Clipboard.Text?.StartsWith(request.FormURL) == true));
            // The portal flags leave amount adjustment off, so the link locks the amount.
            Assert.Contains("AmountLocked=1", Clipboard.Text);

            request.OpenEmailPageCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is PaymentSiteEmailPage));
            var email = ((PaymentSiteEmailPage)Detail(app).CurrentPage).ViewModel;
            // The email template is loaded explicitly before the first send.
            await email.LoadTemplate();
            email.ToEmails = "not-an-email";
            await email.Send();
            // An invalid address is refused on the page with the email validation message.
            Assert.Equal(NewTransaction_ValidationMessages.Email, email.ToEmailsErrorText);

            email.ToEmails = "payer@belvilix.test";
            await email.Send();
            using var client = new System.Net.Http.HttpClient();
            // The server's mail endpoint returns the messages sent to it as a JSON array with to
            // and body fields.
            var mail = System.Text.Json.Nodes.JsonNode.Parse(await client.GetStringAsync(ServerStandIn.Url + "mail")).AsArray();
            // The mail must go to the second address and contain the page's payment link.
            Assert.Contains(mail, m => ((string)m["to"]).Contains("payer@belvilix.test") && ((string)m["body"]).Contains(email.PaymentLink.AbsoluteUri));
        }

        [Fact]
        public async Task DeepLinkSaleReturnsToTheRedirectUrlAndAMissingParameterShowsTheErrorPage()
        {
            var app = await SignedIn();
            // Without xAmount the link is rejected, and the error page is already the detail page
            // when the call returns.
            app.OpenAppLinkRequestReceived(new Uri("belvilix://transaction?xCommand=cc:sale&xKey=seedkey_1&xRedirectURL=https://caller.example/done"));
            Assert.IsType<DeepLinkErrorPage>(Detail(app).CurrentPage);

            app.OpenAppLinkRequestReceived(new Uri("belvilix://transaction?xCommand=cc:sale&xKey=seedkey_1&xAmount=9.99&xDescription=Tea%20%26%20cake&xRedirectURL=https://caller.example/done"));
            // A complete link opens the form with the deep-link view model, not the SaleViewModel
            // that OpenForm returns.
            var sale = Assert.IsType<DeepLinkNewTransactionViewModel>(((NewTransactionPage)Detail(app).CurrentPage).ViewModel);
            sale.CardNumber = "4111 1111 1111 1111";
            // Unlike Card, this sets no CVV, and the sale still goes through.
            sale.ExpirationDate = DateTime.Today.AddYears(2);
            sale.ProcessTransactionCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is DeepLinkTransactionProcessedPopup));
            var processed = (TransactionProcessedViewModel)TopModal(app).BindingContext;
            processed.CloseTransactionProcessedPopup.Execute(null);
            // Closing the popup opens the caller's redirect URL, which must carry the new
            // reference number.
            Assert.True(await WaitFor(() => Launcher.Opened.Any(u => u.StartsWith("https://caller.example/done") && u.Contains(processed.ReferenceNumber))));
            var details = await DIContainer.Instance.Resolve<ITransactionService>().GetTransactionDetails(double.Parse(processed.ReferenceNumber));
            Assert.Equal("Tea & cake", details.Data.Description); // an encoded '&' stays in its value
        }
    }
}
