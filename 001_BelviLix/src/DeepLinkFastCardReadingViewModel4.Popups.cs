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
}
