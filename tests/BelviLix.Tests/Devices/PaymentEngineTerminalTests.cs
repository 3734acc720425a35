using System.Net;
using System.Threading.Tasks;
using BelviLix.Domain.Models.PaymentEngine;
using PaymentEngine;
using Xunit;
using static BelviLix.Tests.App.AppSteps;

namespace BelviLix.Tests.Devices
{
    /// <summary>
    /// The payment-engine terminal screen: nothing in the app opens it, so its view model is
    /// resolved in the new-transaction scope as the app would; its sale goes through
    /// ApplicationPaymentEngine and the PaymentEngine library (the stand-in, with the test's
    /// terminal attached).
    /// </summary>
    [Collection("app")]
    public class PaymentEngineTerminalTests
    {
        [Fact]
        public async Task TerminalSaleIsSentAndItsApprovalIsShown()
        {
            var app = await SignedIn();
            xTransaction.Request received = null;
            // Set after signing in and cleared in finally, so no other test in the app collection
            // reaches this delegate.
            Exchange.Terminal = request =>
            {
                received = request;
                return new xTransaction.Response { xResult = "A", xStatus = "Approved", xRefNum = "9001", xAuthCode = "123456" };
            };
            try
            {
                var resolver = DIContainer.Instance.Resolve<ViewModelResolver>();
                resolver.ResetScope();
                resolver.ResolveStartViewModel(out HomeViewModel home);
                app.UseRootScreen(DIContainer.Instance.Resolve<IPageResolver>().Resolve(home));
                // The terminal view model takes its amount from the home screen, which is why
                // received.xAmount must equal 12.34.
                home.ChargeAmountModel.AmountNumeric = 12.34;
                resolver.ResolveViewModel(home, out AppPESwipeViewModel terminal, null,
                    new PEDevice(IPAddress.Parse("127.0.0.1"), 10009, "Counter").ToDIParameter(), AppFlow.NewCardTransactionInTransactionsTab.ToDIParameter());
                Assert.IsType<PESwipeNewTransactionPage>(DIContainer.Instance.Resolve<IPageResolver>().Resolve(terminal));

                terminal.StartCardTransactionFlowCommand.Execute(null);
                Assert.True(await WaitFor(() => TopModal(app) is ResultPopupPage));
                var result = (ResultPopupViewModel)TopModal(app).BindingContext;
                Assert.True(result.IsSuccessfull);
                // 9001 is the xRefNum the delegate returned, so the popup shows the terminal's own
                // answer.
                Assert.Equal("9001", result.ReferenceNumber);
                Assert.Equal(xCore.xGateway.EnumCommandType.CC_Sale, received.CommandType);
                Assert.Equal(12.34, received.xAmount);
                Assert.Equal("127.0.0.1", received.xIpAddress);
            }
            finally
            {
                Exchange.Terminal = null;
            }
        }
    }
}
