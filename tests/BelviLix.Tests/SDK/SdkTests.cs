/*
 * Runs payment requests through the SDK as a vendor app would, against the server that
 * ServerStandIn starts. The constructor runs before every test: it initialises Configurator with
 * VendorCallback and sets the seed key, so each test starts from that key even after another test
 * sets a blank one. Direct (in-scope) requests are checked for gateway results and validation
 * messages. Visual (out-of-scope) requests are driven through the presented SaleViewModel, and
 * their outcome is read from the callback or from a notification observer. The PaymentEngine test
 * swaps in its own terminal delegate and restores it in finally.
 */
using System;
using System.Linq;
using BelviLix.Common;
using BelviLix.Mobile.iOS.SDK;
using BelviLix.Mobile.iOS.SDK.ExternalSDK;
using BelviLix.Mobile.SDK.Common;
using IxnoVo;
using UIKit;
using Xunit;

namespace BelviLix.Tests.SDK
{
    /// <summary>
    /// These tests share Configurator, SDKConfiguration and the static request flags, so the
    /// collection runs without parallelism.
    /// </summary>
    [CollectionDefinition("SDK", DisableParallelization = true)]
    public class SdkCollection { }

    /// <summary>
    /// The SDK's jobs as a vendor app runs them: Configurator.Init with its own callbacks, its key,
    /// then requests through the 007 facade, against the server stand-in (seed key seedkey_1).
    /// </summary>
    [Collection("SDK")]
    public class SdkTests
    {
        /// <summary>
        /// Holds the last transaction or error message the SDK reported, and the visual sale test
        /// polls these fields.
        /// </summary>
        internal class VendorCallback : ISDKTransactionCallback
        {
            public ITransaction Transaction;
            public string Error;
            public void OnTransaction(ITransaction t) => Transaction = t;
            public void OnTransactionError(string message, Exception ex) => Error = message;
        }

        /// <summary>
        /// xUnit creates a new class instance per test, so each test has a fresh callback, which
        /// Configurator.Init receives through its factory.
        /// </summary>
        internal readonly VendorCallback Callback = new VendorCallback();

        public SdkTests()
        {
            // Reading Url starts the server and sets its address before the SDK reads its
            // settings.
            _ = BelviLix.Tests.Core.ServerStandIn.Url;
            Configurator.Init("SdkTests", "1.0.0", "5.0.0", () => new CustomUITests.VendorImageProvider(), () => Callback, () => new CustomUITests.VendorCardReaderCallback());
            SDKConfiguration.Instance.SetPrincipal("seedkey_1");
        }

        /// <summary>
        /// By default Card uses a card number and an MMYY expiry that the gateway approves in these
        /// tests.
        /// </summary>
        static TransactionParameters Card(double amount, string number = "4111111111111111", string exp = "1230") =>
            new TransactionParameters { CardNumber = number, ExpDate = exp, ChargeAmount = amount };

        [Fact]
        public void DirectSaleAndRefund_AreApprovedByTheGateway()
        {
            var sale = PaymentTransactionRequest.CreateInScopeRequest("cc:sale", Card(12.34));
            // The validation errors are joined into the failure message, so a refusal shows why it
            // happened.
            Assert.True(sale.IsValid, string.Join(",", sale.ValidationErrors));
            var saleResponse = sale.ProcessInScope();

            var refund = PaymentTransactionRequest.CreateInScopeRequest("cc:credit", Card(2.5));
            var refundResponse = refund.ProcessInScope();

            Assert.True(saleResponse.IsSuccess, saleResponse.ErrorMessage);
            // These tests expect xResult A for an approval and D for a decline.
            Assert.Equal("A", saleResponse.xResult);
            Assert.False(string.IsNullOrEmpty(saleResponse.xRefNum));
            Assert.EndsWith("1111", saleResponse.xMaskedCardNumber);
            Assert.True(refundResponse.IsSuccess, refundResponse.ErrorMessage);
            Assert.Equal("A", refundResponse.xResult);
            Assert.NotEqual(saleResponse.xRefNum, refundResponse.xRefNum);
        }

        [Fact]
        public void RequestWithoutKey_IsRefusedWithItsValidationError()
        {
            // A key of a single space counts as blank. Validation refuses it, and ProcessInScope
            // returns that error without any reference number.
            SDKConfiguration.Instance.SetPrincipal(" ");

            var request = PaymentTransactionRequest.CreateInScopeRequest("cc:sale", Card(1));
            var response = request.ProcessInScope();

            Assert.False(request.IsValid);
            Assert.Equal(new[] { "xKey field is invalid (null, empty or pure whitespace)" }, request.ValidationErrors);
            Assert.False(response.IsSuccess);
            Assert.Equal("Unable to execute method. Object state is invalid. Errors: xKey field is invalid (null, empty or pure whitespace)", response.ErrorMessage);
            Assert.Null(response.xRefNum);
        }

        [Fact]
        public void DirectRequestRules_UnsupportedCommandAndMissingCardFieldsAreRefused()
        {
            // cc:void is not among the commands the SDK accepts here. The keyed sale has no expiry
            // and a zero amount.
            var voidRequest = PaymentTransactionRequest.CreateInScopeRequest("cc:void", new TransactionParameters { ReferenceNumber = "1" });
            var keyed = PaymentTransactionRequest.CreateInScopeRequest("cc:sale", new TransactionParameters { CardNumber = "4111111111111111", ChargeAmount = 0 });

            Assert.False(voidRequest.IsValid);
            Assert.Contains("xCommand provided value is not supported by the SDK.Supported commands are cc:sale, cc:credit, cc:authonly, cc:capture", voidRequest.ValidationErrors);
            Assert.False(keyed.IsValid);
            // Assert.Equal also checks the order: the expiry error comes before the amount error.
            Assert.Equal(new[] { "Expiration date is invalid. It must be in MMYY format.", "Provided amount is negative or equal to zero" }, keyed.ValidationErrors);
        }

        [Fact]
        public void DirectCapture_TakesTheReferenceNumberOfAnAuthorization()
        {
            // The capture carries only the authorization's reference number and the amount, with
            // no card.
            var auth = PaymentTransactionRequest.CreateInScopeRequest("cc:authonly", Card(20)).ProcessInScope();
            var capture = PaymentTransactionRequest.CreateInScopeRequest("cc:capture", new TransactionParameters { ReferenceNumber = auth.xRefNum, ChargeAmount = 20 });
            var captured = capture.ProcessInScope();

            Assert.True(auth.IsSuccess, auth.ErrorMessage);
            Assert.True(capture.IsValid, string.Join(",", capture.ValidationErrors));
            Assert.True(captured.IsSuccess, captured.ErrorMessage);
            Assert.Equal("A", captured.xResult);
        }

        [Fact]
        public void DirectSale_DeclinedCardGivesAnUnsuccessfulResponse()
        {
            // The test expects this card number to be declined: the response is unsuccessful,
            // xResult is D, and there is xError text.
            var response = PaymentTransactionRequest.CreateInScopeRequest("cc:sale", Card(5, number: "4111111111111112")).ProcessInScope();

            Assert.False(response.IsSuccess);
            Assert.Equal("D", response.xResult);
            Assert.False(string.IsNullOrEmpty(response.xError));
        }

        [Fact]
        public async System.Threading.Tasks.Task VisualSale_OpensTheNewTransactionPage_AndReportsToTheCallback()
        {
            // A visible key window with a root controller gives the SDK a controller to present
            // its page over.
            var host = new UIViewController();
            new UIWindow { RootViewController = host }.MakeKeyAndVisible();

            var request = PaymentTransactionRequest.CreateOutOfScopeCardReaderRequest("cc:sale", Card(7.5));
            request.ProcessOutOfScope();

            // The SDK presents a Forms page renderer over the host. Its element is a
            // NavigationPage whose current page is the sale screen.
            var shown = (Xamarin.Forms.Platform.iOS.PageRenderer)host.PresentedViewController;
            var page = ((Xamarin.Forms.NavigationPage)shown.Element).CurrentPage;
            var viewModel = Assert.IsType<SaleViewModel>(page.BindingContext);
            Assert.IsType<NewTransactionPage>(page);
            Assert.Equal(7.5, viewModel.ChargeAmountModel.AmountNumeric);

            viewModel.CardNumber = "4111111111111111";
            viewModel.ExpirationDate = new DateTime(2030, 12, 1);
            // The command finishes later, so the loop polls 100 times at 50 ms, about 5 seconds,
            // until the callback has a transaction or an error.
            viewModel.ProcessTransactionCommand.Execute(null);
            for (var i = 0; i < 100 && Callback.Transaction == null && Callback.Error == null; i++)
                await System.Threading.Tasks.Task.Delay(50);

            Assert.Null(Callback.Error);
            Assert.Equal("A", Callback.Transaction.Result);
            Assert.False(string.IsNullOrEmpty(Callback.Transaction.ReferenceNumber));
        }

        [Fact]
        public void DirectSplit_SaleThroughBelvilixSDKDirect_IsApproved()
        {
            // BelvilixSDKDirect is created with its own app name and versions, then the key is set
            // through BelvilixSDK before any request is made.
            var sdk = new BelvilixSDKDirect("SdkTests", "1.0.0", "5.0.0");
            BelvilixSDK.SetPrincipalKey("seedkey_1");

            var request = sdk.CreateRequest("cc:sale", Card(4.2));
            var response = request.ProcessInScope();
            // Destroy runs before the asserts, so the SDK instance is ended even if an assert
            // fails.
            sdk.Destroy();

            Assert.True(request.IsValid, string.Join(",", request.ValidationErrors));
            Assert.True(response.IsSuccess, response.ErrorMessage);
            Assert.Equal("A", response.xResult);
            // The amount is sent as 4.2, and the gateway reports the authorized amount with two
            // decimals.
            Assert.Equal("4.20", response.xAuthAmount);
        }

        [Fact]
        public async System.Threading.Tasks.Task PaymentEngineSDK_SaleGoesToTheTerminal_AndItsAnswerReachesTheVendor()
        {
            PaymentEngine.xTransaction.Request received = null;
            // Replacing Exchange.Terminal sends the sale to this delegate, which records the
            // request and answers with an approval, reference 9002.
            PaymentEngine.Exchange.Terminal = request =>
            {
                received = request;
                return new PaymentEngine.xTransaction.Response { xResult = "A", xStatus = "Approved", xRefNum = "9002", xAuthCode = "654321" };
            };
            var outcome = new System.Threading.Tasks.TaskCompletionSource<PaymentTransactionResponse>();
            // The SDK reports its answer as a notification, and the observer completes the task
            // with the response carried in the notification's user info.
            var observer = Foundation.NSNotificationCenter.DefaultCenter.AddObserver(new Foundation.NSString("TransactionCallbackHandler_Notification_Key"),
                n => outcome.TrySetResult((PaymentTransactionResponse)((NotificationEventArgs)n.Object).UserInfo.Value));
            try
            {
                var sdk = new BelvilixPaymentEngineSDK();
                sdk.ProcessOutOfScope(new BelvilixPaymentEngineSDKSettings { Device_IP_Address = "127.0.0.1", Device_Name = "Counter" },
                                      new BelvilixPaymentEngineSDKRequest { xCommand = "cc:sale", xAmount = 7.25 });
                // WaitAsync fails the test if no notification arrives within 10 seconds.
                var response = await outcome.Task.WaitAsync(TimeSpan.FromSeconds(10));

                Assert.True(response.IsSuccess, response.ErrorMessage);
                Assert.Equal("9002", response.xRefNum);
                Assert.Equal(xCore.xGateway.EnumCommandType.CC_Sale, received.CommandType);
                Assert.Equal(7.25, received.xAmount);
                // The terminal request must carry the IP address and device name from the
                // settings, and the software name that the constructor passed to
                // Configurator.Init.
                Assert.Equal(("127.0.0.1", "Counter", "SdkTests"), (received.xIpAddress, received.xDevice, received.SoftwareName));
            }
            finally
            {
                observer.Dispose();
                // Disposing the observer and clearing the terminal delegate in finally keeps later
                // tests from reaching either one.
                PaymentEngine.Exchange.Terminal = null;
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task UISplit_VisualSaleThroughBelvilixSDKUI_ReachesTheVendor_AndCancelOrTheHostsTerminationClosesIt()
        {
            BelviLix.Tests.App.AppSteps.WaitUntilSettled(); // an earlier test's app work ends first
            var host = new UIViewController();
            new UIWindow { RootViewController = host }.MakeKeyAndVisible();
            var reader = new VP3300Reader.VP3300ReaderStandIn(); // the platform's reader services, as iOS registers them
            Xamarin.Forms.DependencyService.RegisterSingleton<IVP3300BluetoothDirectService>(reader);
            Xamarin.Forms.DependencyService.RegisterSingleton<IVP3300BluetoothScanner>(reader);
            var ui = new BelvilixSDKUI("SdkTests", "1.0.0", "5.0.0");
            SDKLifecycle.Instance().OnExternalExit(); // an interface an earlier visual sale left shown
            BelvilixSDK.SetPrincipalKey("seedkey_1");
            // Keyed entry is turned on because the card number is typed into the sale screen
            // below.
            BelvilixSDKUI.EnableKeyedEntry = true;
            PaymentTransactionResponse outcome = null;
            // The result notification is converted with EventArgsFromNSNotification, and the loop
            // below polls outcome for about 5 seconds.
            var observer = Foundation.NSNotificationCenter.DefaultCenter.AddObserver(new Foundation.NSString(PaymentTransactionRequest.ResultCallbackTag),
                n => outcome = PaymentTransactionResponse.EventArgsFromNSNotification(n));
            try
            {
                ui.CreateRequest("cc:sale", Card(6.5)).ProcessOutOfScope();
                var shown = (Xamarin.Forms.Platform.iOS.PageRenderer)host.PresentedViewController;
                var viewModel = Assert.IsType<SaleViewModel>(((Xamarin.Forms.NavigationPage)shown.Element).CurrentPage.BindingContext);
                viewModel.CardNumber = "4111111111111111";
                viewModel.ExpirationDate = new DateTime(2030, 12, 1);
                viewModel.ProcessTransactionCommand.Execute(null);
                for (var i = 0; i < 100 && outcome == null; i++)
                    await System.Threading.Tasks.Task.Delay(50);

                Assert.True(outcome?.IsSuccess, outcome?.ErrorMessage);
                Assert.Equal("A", outcome.xResult);
                // The left text closes the sale screen, so nothing must stay presented on the
                // host.
                viewModel.LeftTextClick(null, EventArgs.Empty);
                Assert.Null(host.PresentedViewController);

                // A second sale is opened only so that the host's termination notification can
                // close it instead of the user.
                ui.CreateRequest("cc:sale", Card(1)).ProcessOutOfScope();
                Assert.NotNull(host.PresentedViewController);
                Foundation.NSNotificationCenter.DefaultCenter.PostNotificationName("UIApplicationWillTerminateNotification", null, null);
                Assert.Null(host.PresentedViewController);
            }
            finally
            {
                observer.Dispose();
                // Destroy sits in finally, so the UI SDK is ended even if an assert fails.
                ui.Destroy();
            }
        }

        [Fact]
        public void CardReaderOnlyVisualRequest_RefusesACommandTheReaderCannotProcess()
        {
            // Both static request flags are saved first and restored in finally, because other
            // tests read them.
            var (keyed, reader) = (PaymentTransactionRequest.EnableKeyedEntry, PaymentTransactionRequest.EnableDeviceInsertSwipeTap);
            PaymentTransactionRequest.EnableKeyedEntry = false;
            PaymentTransactionRequest.EnableDeviceInsertSwipeTap = true;
            try
            {
                // With keyed entry off and device entry on, the request can only use the card
                // reader, and the reader does not take cc:capture, so validation refuses it.
                var request = PaymentTransactionRequest.CreateOutOfScopeCardReaderRequest("cc:capture", new TransactionParameters { ReferenceNumber = "1", ChargeAmount = 5 });

                Assert.False(request.IsValid);
                Assert.Equal(new[] { "Command cc:capture is not a command that can be processed with a card reader. Specify one of the following commands to process with a card reader: cc:sale, cc:credit, cc:authonly" }, request.ValidationErrors);
            }
            finally
            {
                (PaymentTransactionRequest.EnableKeyedEntry, PaymentTransactionRequest.EnableDeviceInsertSwipeTap) = (keyed, reader);
            }
        }
    }
}
