using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain.Args;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The fast link's swipe screen: made in the fast link's scope over its kickstarter, reader,
    /// watchdog, arguments, card-reading popup and result screen, charging the link's amount; what
    /// it calls on itself and no file defines: the page it shows and whether it is the one showing,
    /// its message and reader name, the reader's transaction (started on the reader connected, for
    /// the link's arguments), the error and log-in pages it goes to, and the kickstart's steps it
    /// hears.
    /// </summary>
    public partial class DeepLinkFastSwipeViewModel
    {
        private Func<Task> transactionStartWork;
        private string pairedDeviceName;
        private bool isReadyTo3300;

        public DeepLinkFastSwipeViewModel(IDeepLinkFastKickstarter kickstarter, IFirstDeviceBondService firstDeviceBondService,
            IDeepLinkFastTimeoutProvider deepLinkFastTimeoutProvider, IKickstarterDeepLinkArgsProvider deepLinkArgsProvider,
            DeepLinkFastCardReadingViewModel4 cardReadingViewModel, DeepLinkFastTransactionProcessedViewModel processedViewModel)
        {
            _kickstarter = kickstarter;
            _firstDeviceBondService = firstDeviceBondService;
            _deepLinkFastTimeoutProvider = deepLinkFastTimeoutProvider;
            _deepLinkArgsProvider = deepLinkArgsProvider;
            _cardReadingViewModel = cardReadingViewModel;

            ChargeAmountModel.AmountNumeric = (double)kickstarter.DeepLinkFastParameters.amount_token;
            processedViewModel.RedirectUri = RedirectUrl;
            ProcessedViewModel = processedViewModel;
            OnSplashUIArguments += ProvideLinkTransactionArguments;
            FirstDeviceBondServiceSubscriptions(true);
        }

        /// <summary>A card read's transaction charges the link's amount, with the screen's arguments.</summary>
        private void ProvideLinkTransactionArguments(ref IBaseTransactionArgs args)
        {
            args.ChargeAmount = ChargeAmountModel.AmountNumeric;
            OnMSRTransactionProvideDefaultArguments(ref args);
        }

        /// <summary>The reader the screen connects, as it shows it.</summary>
        public string PairedDeviceName
        {
            get => pairedDeviceName;
            private set => SetProperty(ref pairedDeviceName, value);
        }

        public bool IsReadyTo3300
        {
            get => isReadyTo3300;
            set => SetProperty(ref isReadyTo3300, value);
        }

        /// <summary>The page of the screen that shows: its input, its loading or its error.</summary>
        private UIPage CurrentPage { get; set; } = UIPage.Input;

        /// <summary>True when the reader picker opened only to connect a reader for the manual form.</summary>
        private bool IsSolelyAskingReaderConnectForManual { get; set; }

        private bool CanOpenManual => CardReadingViewModel.CanOpenManual;

        /// <summary>The screen is the page on top (no page or popup over it).</summary>
        private bool CurrentPageIsCorrect
        {
            get
            {
                var main = Application.Current?.MainPage;
                var top = main?.Navigation.ModalStack.LastOrDefault()
                    ?? (main as NavigationPage)?.CurrentPage
                    ?? main;
                return top?.BindingContext == this;
            }
        }

        private void SetMessage(string message) => ConstructCardReaderMessage(message);

        private void LogMsg(string message) => Logger.LogMessageFormat(message);

        /// <summary>The reader found: the one the SDK connects, and the name the screen shows.</summary>
        private void SetPairedDeviceName(string name)
        {
            CardReader.FoundPeripheral(name);
            PairedDeviceName = name;
        }

        private void PermissionViewModelHideLoading() => PermissionViewModel.HideLoading();

        private void PermissionViewModelInform() => PermissionViewModel.CurrentPage = Permissioning.DeepLinkPairing;

        private void PermissionViewModelReset() => PermissionViewModel.CurrentPage = Permissioning.None;

        private void InvokeOnUiThread(Action work) => Device.BeginInvokeOnMainThread(work);

        private void CancelTimeoutWatchdog() => DeepLinkFastTimeoutProvider.Update(stop: true);

        private bool IsCardReadingModelSet() => CardReadingViewModel != null;

        private void SetSwipeParams(VP3300ManagerMessageKind kind)
        {
            IsSwiping = kind == VP3300ManagerMessageKind.SwipeTransaction;
            IsReadyTo3300 = kind == VP3300ManagerMessageKind.SwipeReady;
        }

        private void ShowPopup_InitiateTransaction() => DialogService.ShowActivityIndicator(AppResources.Ready_ForPaymentMethod);

        private void ShowLoadingView() => CurrentPage = UIPage.Loading;

        private void ShowLoadingDevicePickerAtStartup()
        {
            CurrentPage = UIPage.Loading;
            DialogService.ShowActivityIndicator(Loading.MessageDetail);
        }

        private void CheckBondStateOfPairedDevice() => Session.IsBonded = FirstDeviceBondService.IsDeviceBonded(CardReader.PairedDeviceNameGivenToSDK);

        private void CardReaderManagerSubscriptionOn() => CardReaderManagerSubscription(true);

        private void CardReaderManagerSubscriptionOff() => CardReaderManagerSubscription(false);

        /// <summary>The reader listens for the link's transaction: a swipe (or the chip's stripe).</summary>
        private void RunTransaction_MSR(IMsrTransactionArgs args) => StartReaderTransaction(args as ITransactionMainArgs);

        private void RunTransaction_EMV(IEmvTransactionArgs args) => StartReaderTransaction(args as ITransactionMainArgs);

        private void StartReaderTransaction(ITransactionMainArgs args)
        {
            Session.OldMethod = TransactionMethodType.BluetoothDevice;
            var amount = args?.ChargeAmount > 0 ? args.ChargeAmount : ChargeAmountModel.AmountNumeric;
            CardReaderManager.StartTransaction(CheckCommandFromIcon(CommandType.Sale), amount, ComputeTransactionTimeout());
        }

        /// <summary>From now on the start button begins the transaction on the reader connected.</summary>
        private void SetTransactionStartWorkFunction_BeginAndFinish()
            => transactionStartWork = () =>
            {
                StartTransactionForAlreadyConnectedDevice();
                return Task.CompletedTask;
            };

        private void RestartTransaction(string message)
        {
            DialogService.ShowActivityIndicator(message);
            CardReaderManager.StartListeningTransaction();
        }

        private void RestartTransaction_MaybeConnectedAndBusy(VP3300ManagerMessage message) => StartTransactionFlow_MaybeConnectedAndBusy(message);

        /// <summary>A read that ended while the reader was ready: it listens for the card again.</summary>
        private void RestartTransaction_The30SecondRule_MaybeConnectedAndBusy() => CardReaderManager.StartListeningTransaction();

        /// <summary>The reader's light tells nothing was charged; the screen notes it.</summary>
        private void NoChargeLED() => LogMsg(nameof(NoChargeLED));

        private void SetSignatureData() => SaveSignature = true;

        private void UpdateEmvTags(ref Dictionary<string, string> tags)
        {
            if (tags == null)
                tags = new Dictionary<string, string>();
        }

        /// <summary>The reader dropped while the app was away: its session is done.</summary>
        private void WasDisconnectedByBackground()
        {
            Session.IsBusy = false;
            IsConnecting3300 = false;
        }

        private void HandleException(Exception exception, bool showAlert)
        {
            Logger.LogException(exception);
            if (showAlert)
                _ = DisplayAlert(AppResources.Title_DeepLinkIssue, exception.Message, "OK");
        }

        private void HandleArgumentProvideError(Exception exception)
        {
            Logger.LogException(exception);
            NavigateToErrorPage(exception.Message, exception.Message);
        }

        private void NavigateToErrorPage() => NavigateToErrorPage(ErrorText, ErrorText);

        private void NavigateToErrorPage(string log, string message)
        {
            LogMsg(log);
            CurrentPage = UIPage.Error;
            App.UseRootScreen(DeepLinkHelper.ResolveDeepLinkErrorScreen(message, PageResolver));
        }

        private Task NavigateToLoginView()
        {
            App.UseLoginScreen();
            return Task.CompletedTask;
        }

        /// <summary>The reader is not connected: it listens for the link's reader, and the reader popup opens once it did.</summary>
        private void OpenPopupWhileDisconnected()
        {
            CardReader.DisconnectCompleted += OnPopupInitiatedDisconnect_OnDisconnected;
            CardReader.ListeningModeToggled += OpenPopupWhileDisconnected_OnConnected;
            CardReader.ToggleSpecificListeningMode();
        }

        // The kickstart's steps this screen has nothing to do with but note.
        private void FromKickstarter_ReportModelNumber() => LogMsg(nameof(FromKickstarter_ReportModelNumber));
        private void FromKickstarter_ReportPermissions() => LogMsg(nameof(FromKickstarter_ReportPermissions));
        private void FromKickstarter_ReportScanning() => LogMsg(nameof(FromKickstarter_ReportScanning));
        private void FromKickstarter_OnBondStarted() => LogMsg(nameof(FromKickstarter_OnBondStarted));
        private void FromKickstarter_TransactionCompleted() => LogMsg(nameof(FromKickstarter_TransactionCompleted));
        private void FromKickstarter_CaughtValidOutcomeAmountException() => LogMsg(nameof(FromKickstarter_CaughtValidOutcomeAmountException));
        private void FromKickstarter_StartingTransactionCaughtValidOutcomeAmountException() => LogMsg(nameof(FromKickstarter_StartingTransactionCaughtValidOutcomeAmountException));
        private void FromKickstarter_CaughtCrash() => LogMsg(nameof(FromKickstarter_CaughtCrash));
        private void FromKickstarter_StartingTransactionCaughtCrash() => LogMsg(nameof(FromKickstarter_StartingTransactionCaughtCrash));

        // The reader is ready or has read a card: the screen shows it.
        private void FromKickstarter_ReadyToSwipe() => RunOnCorrectThread(() => SetSwipeParams(VP3300ManagerMessageKind.SwipeReady));
        private void FromKickstarter_StartingTransactionReadyToSwipe() => FromKickstarter_ReadyToSwipe();
        private void FromKickstarter_ComletedSwipe() => RunOnCorrectThread(() => SetSwipeParams(VP3300ManagerMessageKind.SwipeTransaction));
        private void FromKickstarter_StartingTransactionCompletedSwipe() => FromKickstarter_ComletedSwipe();
    }
}
