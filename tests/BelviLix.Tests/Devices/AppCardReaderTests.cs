/*
 * Drives the card reader through the signed-in app. A CardReaderStandIn is registered as the
 * ICardReaderService, then the home view model is resolved and its page set as the root screen.
 * The test then clicks the nav-bar icon and the left text, reading the reader state from
 * ICardReaderManager. The first test goes on to a swiped $7.50 sale and logs out, and the second
 * cancels a search.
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

namespace BelviLix.Tests.Devices
{
    /// <summary>
    /// The card reader as the app reaches it: the home screen's nav-bar reader icon,
    /// CardReaderManager over the platform's ICardReaderService (the stand-in in stubs/CardReader,
    /// registered as the host registers it), the reader form of the new-transaction page.
    /// </summary>
    [Collection("app")]
    public class AppCardReaderTests
    {
        [Fact]
        public async Task ReaderIsFoundFromTheHomeScreenReadsASwipedSaleAndIsDroppedAtLogOut()
        {
            // The reader starts powered off, so the first icon click finds no paired reader.
            var reader = new CardReaderStandIn.CardReaderStandIn { DeviceOn = false };
            DependencyService.RegisterSingleton<ICardReaderService>(reader);
            var app = await SignedIn();

            // The home view model is resolved and made the root screen by hand, so the test holds
            // the same view model that the shown page binds to.
            DIContainer.Instance.Resolve<ViewModelResolver>().ResolveStartViewModel(out HomeViewModel home);
            app.UseRootScreen(DIContainer.Instance.Resolve<IPageResolver>().Resolve(home));
            home.Handle_RightIconClick(null, EventArgs.Empty);
            Assert.Equal(CardReadingState.BluetoothEnabledReaderNotPaired, DIContainer.Instance.Resolve<ICardReaderManager>().GetCurrentCardReadingState());
            // Powering the reader on and clicking again connects it, and the icon's text reports
            // the connection.
            reader.DeviceOn = true;
            home.Handle_RightIconClick(null, EventArgs.Empty);
            Assert.Equal("Connected", home.RightIconWithLeftText);

            home.SelectedProcessType = TransactionProcessType.Charge;
            // An amount of 7.5 is expected back in the processed popup as $7.50.
            home.ChargeAmountModel.AmountNumeric = 7.5;
            home.ContinueToTransactionFormCommand.Execute(null);
            var detail = (CKNavigationPage)((CKMasterDetailsPage)app.MainPage).Detail;
            Assert.True(await WaitFor(() => detail.CurrentPage is NewTransactionPage));
            var sale = ((NewTransactionPage)detail.CurrentPage).ViewModel;
            Assert.True(sale.IsCardReaderFormVisible);
            // The swipe is sent only after the card flow has started on the new-transaction page.
            sale.StartCardTransactionFlowCommand.Execute(null);
            reader.Swipe("%B4111111111111111^HOLDER/TEST^3012101?;4111111111111111=3012101?");
            Assert.True(await WaitFor(() => detail.Navigation.ModalStack.LastOrDefault() is TransactionProcessedPopup));
            var processed = (TransactionProcessedViewModel)detail.Navigation.ModalStack.Last().BindingContext;
            Assert.Equal("$7.50", processed.AuthorizedAmount);
            Assert.False(string.IsNullOrEmpty(processed.ReferenceNumber));

            // Logging out must drop the reader connection and bring back the log-in navigation
            // page.
            home.LogoutClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => !reader.Connected && app.MainPage is CKNavigationPage));
        }

        [Fact]
        public async Task CancelOnTheHomeScreenStopsTheReaderSearch()
        {
            var reader = new CardReaderStandIn.CardReaderStandIn { DeviceOn = false };
            DependencyService.RegisterSingleton<ICardReaderService>(reader);
            var app = await SignedIn();

            DIContainer.Instance.Resolve<ViewModelResolver>().ResolveStartViewModel(out HomeViewModel home);
            app.UseRootScreen(DIContainer.Instance.Resolve<IPageResolver>().Resolve(home));
            home.Handle_RightIconClick(null, EventArgs.Empty);
            var manager = DIContainer.Instance.Resolve<ICardReaderManager>();
            Assert.Equal(CardReadingState.BluetoothEnabledReaderNotPaired, manager.GetCurrentCardReadingState());

            // While a search is running, the left text acts as cancel and turns scanning off.
            home.LeftTextClick(null, EventArgs.Empty);
            Assert.Equal(CardReadingState.ScanningOff, manager.GetCurrentCardReadingState());
        }
    }
}
