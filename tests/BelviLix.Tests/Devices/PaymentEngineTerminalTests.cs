using System.Net;
using System.Threading.Tasks;
using BelviLix.Domain.Models.PaymentEngine;
using PaymentEngine;
using Xunit;
using static BelviLix.Tests.App.AppSteps;

namespace BelviLix.Tests.Devices
{
    /// <summary>
    /// The payment-engine terminal as the app reaches it: with the IP device the device
    /// configuration's default transaction method and a terminal selected, the home screen's
    /// charge opens the terminal screen, whose sale goes through ApplicationPaymentEngine and the
    /// PaymentEngine library (the stand-in, with the test's terminal attached).
    /// </summary>
    [Collection("app")]
    public class PaymentEngineTerminalTests
    {
        [Fact]
        public async Task ChargeGoesToTheSelectedTerminalAndItsApprovalIsShown()
        {
            var app = await SignedIn();
            var configuration = DIContainer.Instance.Resolve<IDeviceConfigurationStorageService>();
            var devices = DIContainer.Instance.Resolve<IIPDeviceStorageService>();
            xTransaction.Request received = null;
            Exchange.Terminal = request =>
            {
                received = request;
                return new xTransaction.Response { xResult = "A", xStatus = "Approved", xRefNum = "9001", xAuthCode = "123456" };
            };
            try
            {
                Assert.True(await devices.UpsertDevice(new PEDevice(IPAddress.Parse("127.0.0.1"), 10009, "Counter") { IsSelected = true }));
                await configuration.UpsertetDefaultTransactionMethod(TransactionMethodType.IPDevice);

                DIContainer.Instance.Resolve<ViewModelResolver>().ResolveStartViewModel(out HomeViewModel home);
                app.UseRootScreen(DIContainer.Instance.Resolve<IPageResolver>().Resolve(home));
                home.SelectedProcessType = TransactionProcessType.Charge;
                home.ChargeAmountModel.AmountNumeric = 12.34;
                home.ContinueToTransactionFormCommand.Execute(null);
                var detail = Detail(app);
                Assert.True(await WaitFor(() => detail.CurrentPage is PESwipeNewTransactionPage));

                ((PESwipeNewTransactionPage)detail.CurrentPage).ViewModel.StartCardTransactionFlowCommand.Execute(null);
                Assert.True(await WaitFor(() => TopModal(app) is ResultPopupPage));
                var result = (ResultPopupViewModel)TopModal(app).BindingContext;
                Assert.True(result.IsSuccessfull);
                Assert.Equal("9001", result.ReferenceNumber);
                Assert.Equal(xCore.xGateway.EnumCommandType.CC_Sale, received.CommandType);
                Assert.Equal(12.34, received.xAmount);
                Assert.Equal("127.0.0.1", received.xIpAddress);
            }
            finally
            {
                Exchange.Terminal = null;
                await configuration.UpsertetDefaultTransactionMethod(null);
                await devices.RemoveIPDevice("Counter");
            }
        }
    }
}
