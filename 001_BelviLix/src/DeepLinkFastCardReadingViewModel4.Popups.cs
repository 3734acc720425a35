using System;
using BelviLix.Common;
using BelviLix.Domain.Args;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The fast link's card-reading popup, made by its module (DeepLinkFastModule) over the app's
    /// reader: the popups it opens (the reading popup over the pairing request), the card reader
    /// opened for the link's transaction, and what the fast swipe screen reads of it (the link's
    /// key and redirect URL, the kickstarter's transactions, whether the manual form may open).
    /// </summary>
    public partial class DeepLinkFastCardReadingViewModel4
    {
        private bool canOpenManual;

        public DeepLinkFastCardReadingViewModel4()
            : base(new DeepLinkFastPairingViewModel4(), DIContainer.Instance.Resolve<IVP3300Manager>(), DIContainer.Instance.Resolve<IVP3300BluetoothScanner>(), DependencyService.Get<IBluetoothServices>())
        {
            Kickstarter = DIContainer.Instance.Resolve<IDeepLinkFastKickstarter>();
            MaybeStopTransactionDisconnect = new Lazy<IMaybeVP3300SDKStopTransactionOnDisconnect>(() => new MaybeVP3300SDKStopTransactionOnDisconnect_False());
            Kickstarter.OnManualToCardReader += OpenThisPopupFromManualPaymentAsync;
            Kickstarter.OnTransactionFlowToCardReader += OpenThisPopupFromNewTransactionFlow;
        }

        protected override Type ParentPopupType() => typeof(PopupCardReading4);

        protected override Type ChildPopupType() => typeof(PairingRequest4);

        void OpenThisPopupFromManualPaymentAsync(IBaseTransactionArgs args) => TryHandleConnect(PairedDeviceNameProvider.ProvideDeviceToConnectName(CardReaderManager.CurrentDevice));

        void OpenThisPopupFromNewTransactionFlow(IBaseTransactionArgs args) => TryHandleConnect(PairedDeviceNameProvider.ProvideDeviceToConnectName(CardReaderManager.CurrentDevice));

        protected VP3300InitParams InitParams { get; } = new VP3300InitParams();

        /// <summary>Names the popups this view model opens.</summary>
        protected string ID { get; } = Guid.NewGuid().ToString();

        protected CardReaderState4 CurrentState => State ?? CardReaderState4.True_Disconnected;

        /// <summary>The popups open, and how one closes: what the popups this view model opens are given.</summary>
        protected System.Collections.Generic.List<Page> ListPopupInterface => PopupService.PopupNavigation.PopupStack;

        protected Func<System.Threading.Tasks.Task> ClosePopupInterface => HandleClosePopup;

        /// <summary>The readers chosen in the reader settings; none here.</summary>
        protected CardReaderConfiguration _card_reader_configuration { get; } = new CardReaderConfiguration();

        protected void EnsureCardReaderIsDisconnected() => CardReaderManager.DisconnectIfConnected();

        /// <summary>Connects the reader of this name; without a name, the readers nearby are looked for.</summary>
        protected void Base_TryHandleConnect(string maybeDeviceName)
        {
            if (maybeDeviceName == null)
                PairingViewModel.StartScanning();
            else
                _ = CardReaderManager.Connect(maybeDeviceName);
        }

        /// <summary>The link's gateway key.</summary>
        public string PrincipalKey => Kickstarter.DeepLinkFastParameters.ApiKey;

        /// <summary>Where the link's result goes back to.</summary>
        public Uri RedirectUrl => Uri.TryCreate(Kickstarter.DeepLinkFastParameters.success_url, UriKind.Absolute, out var url) ? url : null;

        /// <summary>The transactions the kickstarter started that the screens have not yet counted back.</summary>
        public int KickstarterCounter { get; set; }

        /// <summary>The manual form may open (the reader can't be used).</summary>
        public bool CanOpenManual
        {
            get => canOpenManual;
            set => SetProperty(ref canOpenManual, value);
        }
    }

    /// <summary>
    /// The readers chosen in the reader settings, by name, with their identifiers.
    /// </summary>
    public class CardReaderConfiguration
    {
        public System.Collections.Generic.Dictionary<string, string> BluetoothSelectedDevices { get; set; }
    }

    /// <summary>
    /// The name a reader is connected by.
    /// </summary>
    public static class PairedDeviceNameProvider
    {
        public static string ProvideDeviceToConnectName(IBluetoothScannedDevice device) => device?.Name;
    }
}
