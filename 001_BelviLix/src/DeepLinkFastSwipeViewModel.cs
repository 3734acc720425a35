/*
 * A view model for a deep-link card-swipe screen that builds on AbstractVP3300ViewModel and reacts
 * to three event sources: a kickstarter callback set wired up in OnAppearing, card-reader manager
 * messages handled in Virtual_CardReaderManager_OnMessage, and first-device bond service events.
 * Most handlers move their UI work onto the main thread through RunOnCorrectThread. Several paths
 * follow the same sequence: check for the reader without connecting, fetch the base-field
 * transaction arguments, then run an MSR or EMV transaction. If that fails, they fall back to
 * OnConnecting or a failure message. Shared state lives in the base flags IsConnecting3300,
 * IsReadyTo3300, IsSwiping and IsBonding, in Session, in the timeout provider, and in the
 * kickstarter counter held by the card-reading view model. OnAppearing must run before kickstarter
 * messages can reach any handler, and OnDisappearing removes the handlers it added.
 */
using BelviLix.Common;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Mobile;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class DeepLinkFastSwipeViewModel : AbstractVP3300ViewModel
    {
        /// <summary>
        /// Stays null until the PermissionViewModel getter first reads it, then holds the instance
        /// that getter built.
        /// </summary>
        private IPermissionViewModel _permissionViewModel;
        /// <summary>
        /// Private wrapper properties further down read these four service fields, so the rest of
        /// the class never touches them directly.
        /// </summary>
        private readonly IFirstDeviceBondService _firstDeviceBondService;
        private readonly IDeepLinkFastTimeoutProvider _deepLinkFastTimeoutProvider;
        private readonly IDeepLinkFastKickstarter _kickstarter;
        private readonly IKickstarterDeepLinkArgsProvider _deepLinkArgsProvider;
        /// <summary>
        /// Supplies PrincipalKey, RedirectUrl, CanOpenManual and KickstarterCounter to this class;
        /// OnAppearing also watches its PropertyChanged event.
        /// </summary>
        private readonly DeepLinkFastCardReadingViewModel4 _cardReadingViewModel;

        /// <summary>
        /// The permission check runs before the manual form opens; a denial is logged and returns
        /// early, so CompleteOpenManualForm only runs after permission is granted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async void HandleOpenManualForm()
        {
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.PermissionsStartedFromManualForm);
            bool granted = await PermissionViewModel.CheckAndRequestPermissionAsync();
            if (!granted)
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.PermissionsDeniedFromManualForm);
                return;
            }

            base.CompleteOpenManualForm();
        }

        /// <summary>
        /// OnDettachConnecting is mapped here; StartTransactionForAlreadyConnectedDevice itself
        /// returns early unless the Input page is showing with no alert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FromKickstarter_StartingTransactionForAlreadyConnectedDevice()
        {
            RunOnCorrectThread(StartTransactionForAlreadyConnectedDevice);
        }

        /// <summary>
        /// Records the device name and switches the reader to SDK reconnect mode in every case, but
        /// shows the scanning indicator only when this page is current and no alert is open, so a
        /// scan never covers a dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FromKickstarter_ScanStarted(string pairedDeviceNameGivenToSDK)
        {
            RunOnCorrectThread(delegate
            {
                ScanStarted(pairedDeviceNameGivenToSDK);
                if (CurrentPageIsCorrect && !base.DialogService.HasAlert)
                {
                    string value = AppResources.Message_BluetoothScanStarted_AndAttached.Value;
                    base.DialogService.ShowActivityIndicator(value);
                }
            });
        }

        /// <summary>
        /// A null name counts as a fresh scan and uses the name the SDK already holds; a non-null
        /// name counts as a device found while scanning and also raises the connecting flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Virtual_CardReaderManager_OnDeviceAttachDettach(string deviceName)
        {
            RunOnCorrectThread(delegate
            {
                // This lambda already runs on the main thread, so the nested RunOnCorrectThread
                // inside FromKickstarter_ScanStarted executes inline rather than being queued
                // again.
                if (deviceName == null)
                {
                    FromKickstarter_ScanStarted(CardReader.PairedDeviceNameGivenToSDK);
                }
                else
                {
                    ScanStarted(deviceName);
                    PermissionViewModelHideLoading();
                    // The flag is set only while the session does not report connecting, so
                    // repeated attach events log the test-build line once per connect attempt.
                    if (!Session.IsConnecting3300)
                    {
                        if (App.Settings.BuildType.IsTestBuild())
                        {
                            string message = "Show_PeripheralFoundUIUpdate_WhileScanning, " + CardReader.PairedDeviceNameGivenToSDK + ", " + base.IsBonding;
                            base.Logger.LogFormat(message);
                        }

                        base.IsConnecting3300 = true;
                    }
                }
            });
        }

        /// <summary>
        /// The device name must be set before UseSDKReconnect so that the reconnect works against
        /// the name just reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanStarted(string pairedDeviceNameGivenToSDK)
        {
            SetPairedDeviceName(pairedDeviceNameGivenToSDK);
            CardReader.UseSDKReconnect();
        }

        /// <summary>
        /// Shares OnConnecting with the normal connect path, but only when this page is current and
        /// no alert is open; otherwise the event is dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FromKickstarter_DifferentDeviceConnecting()
        {
            RunOnCorrectThread(delegate
            {
                if (CurrentPageIsCorrect && !base.DialogService.HasAlert)
                {
                    PermissionViewModelHideLoading();
                    SetPairedDeviceName(CardReader.PairedDeviceNameGivenToSDK);
                    base.Logger.LogFormat(Log.DeepLinkTrans.AlreadyConnectedButConnectingDifferentDevice);
                    OnConnecting();
                }
            });
        }

        /// <summary>
        /// PermissionViewModelHideLoading runs before the thread switch, so it executes on
        /// whichever thread raised the event, while the flag update waits for the main thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Virtual_CardReaderManager_OnConnecting()
        {
            PermissionViewModelHideLoading();
            RunOnCorrectThread(delegate
            {
                // Like the attach path, this sets IsConnecting3300 only when the session is not
                // yet connecting, and only while this page is current.
                if (CurrentPageIsCorrect && !Session.IsConnecting3300)
                {
                    if (App.Settings.BuildType.IsTestBuild())
                    {
                        string message = "Show_PeripheralFoundUIUpdate_OnConnecting, " + CardReader.PairedDeviceNameGivenToSDK + ", " + base.IsBonding;
                        base.Logger.LogFormat(message);
                    }

                    base.IsConnecting3300 = true;
                }
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FromKickstarter_ConnectingToDevice()
        {
            RunOnCorrectThread(delegate
            {
                if (CurrentPageIsCorrect && !base.DialogService.HasAlert)
                {
                    OnConnecting();
                }
            });
        }

        /// <summary>
        /// Shared by the connect, different-device, Bluetooth-disabled and reader-check-failed
        /// paths: it refreshes the device name, switches to SDK connect mode, then checks the bond
        /// state of the paired device.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConnecting()
        {
            SetPairedDeviceName(CardReader.PairedDeviceNameGivenToSDK);
            CardReader.UseSDKConnect();
            CheckBondStateOfPairedDevice();
        }

        public override IPermissionViewModel PermissionViewModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The null-coalescing assignment builds PermissionViewModelFirstTime on first
                // access only; later reads return the same instance.
                return _permissionViewModel ?? (_permissionViewModel = new PermissionViewModelFirstTime(CardReader, CardReaderModel, AppResources, PermissionService, AppSettings));
            }
        }

        public override string LeftText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AppResources.DevicePicker_AutoConnect;
            }
        }

        public override string LeftIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ValidatedIcons.CardReaderHorizontal;
            }
        }

        private IFirstDeviceBondService FirstDeviceBondService => _firstDeviceBondService;

        private IDeepLinkFastTimeoutProvider DeepLinkFastTimeoutProvider => _deepLinkFastTimeoutProvider;

        private IDeepLinkFastKickstarter Kickstarter => _kickstarter;

        private IKickstarterDeepLinkArgsProvider DeepLinkArgsProvider => _deepLinkArgsProvider;

        /// <summary>
        /// PrincipalKey and RedirectUrl are read live from the card-reading view model each time,
        /// so ProvideEmvMsrArguments sees their current values.
        /// </summary>
        private string PrincipalKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _cardReadingViewModel.PrincipalKey;
            }
        }

        private Uri RedirectUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _cardReadingViewModel.RedirectUrl;
            }
        }

        private DeepLinkFastCardReadingViewModel4 CardReadingViewModel => _cardReadingViewModel;

        /// <summary>
        /// Disposal runs in a fixed order: timeout provider, then kickstarter, each awaited, then
        /// the base dispose. Only the base call sits inside the try, so an exception from either
        /// DisposeAsync is not caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override async void OnManagedDispose()
        {
            CakeLog cakeLog = base.Logger;
            cakeLog.LogMessageFormat(Log.DeepLinkTrans.ViewModelManagedDispose);
            await DeepLinkFastTimeoutProvider.DisposeAsync();
            cakeLog.LogMessageFormat(Log.DeepLinkTrans.TheTimeoutHasBeenDisposed);
            await Kickstarter.DisposeAsync();
            cakeLog.LogMessageFormat(Log.DeepLinkTrans.TheKickstarterHasBeenDisposed);
            try
            {
                base.OnManagedDispose();
                cakeLog.LogMessageFormat(Log.DeepLinkTrans.ViewModelManagedDisposeEnded);
            }
            catch (Exception ex)
            {
                cakeLog.LogException(ex);
                cakeLog.LogMessageFormat(Log.DeepLinkTrans.BaseViewModelDisposeError);
            }
        }

        /// <summary>
        /// Runs on every PropertyChanged of the card-reading view model, because e.PropertyName is
        /// not checked. It stops the watchdog whenever CanOpenManual reads true at that moment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Flow_CanOpenManual_Changed(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (CanOpenManual)
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.TheWatchdogTimerHasBeenStoppedCanOpenManualChanged);
                DeepLinkFastTimeoutProvider.Update(stop: true);
            }
        }

        /// <summary>
        /// Unsubscribes itself first, so each subscription fires at most once. It then stops and
        /// disposes the timeout, shows the disconnect toast and lowers the kickstarter count by
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPopupInitiatedDisconnect_OnDisconnected()
        {
            CardReader.DisconnectCompleted -= this.OnPopupInitiatedDisconnect_OnDisconnected;
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.CardReaderDisconnectedeDoingActionThatCouldNavigateAwayFromPageReOpenKickstarter);
            WasDisconnectedByBackground();
            DeepLinkFastTimeoutProvider.Update(stop: true);
            DeepLinkFastTimeoutProvider.Dispose();
            ToastHelper.ShowError_Disconnected_General(base.DialogService);
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.DecrementingKickstarterTransactionCount);
            Kickstarter.DecrementTransactionCount(1);
        }

        /// <summary>
        /// async void with an ordered setup: the property watcher, the awaited loading-complete,
        /// the disconnect handler and the manager resubscribe come first, and the kickstarter
        /// hookup is queued last on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override async void OnAppearing()
        {
            // The timeout is started and awaited before the kickstarter callbacks are registered.
            // A failure in either step replaces the whole MainPage with a plain title-and-label
            // error page.
            async Task HookUpKickstarterAsync()
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.StartingTimeout);
                try
                {
                    await DeepLinkFastTimeoutProvider.OnAppearing();
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.TimeoutStarted);
                    // Each kickstarter event maps to one handler. The Attach entries drive the
                    // connect-then-transact flow, and the Dettach entries handle a transaction
                    // started for a device that is already connected.
                    Kickstarter.ListenForMessages(new KickstartCallbackFast
                    {
                        OnReportModelNumber = FromKickstarter_ReportModelNumber,
                        OnReportPermissions = FromKickstarter_ReportPermissions,
                        OnReportScanning = FromKickstarter_ReportScanning,
                        OnBondStarted = FromKickstarter_OnBondStarted,
                        OnAttachConnecting = FromKickstarter_ConnectingToDevice,
                        OnDettachConnecting = FromKickstarter_StartingTransactionForAlreadyConnectedDevice,
                        OnScanStarted = FromKickstarter_ScanStarted,
                        OnDifferentDeviceConnecting = FromKickstarter_DifferentDeviceConnecting,
                        OnAttachConnected = FromKickstarter_ConnectedToDevice,
                        OnDettachConnected = FromKickstarter_StartingTransactionReadyToSwipe,
                        OnDifferentDeviceConnected = FromKickstarter_DifferentDeviceConnected,
                        OnAttachReady = FromKickstarter_ReadyToSwipe,
                        OnDettachDisconnected = FromKickstarter_DettachDisconnected,
                        OnAttachDisconnected = FromKickstarter_AttachDisconnected,
                        OnAttachCompletedSwipe = FromKickstarter_ComletedSwipe,
                        OnDettachCompletedSwipe = FromKickstarter_StartingTransactionCompletedSwipe,
                        OnTransactionCompleted = FromKickstarter_TransactionCompleted,
                        OnSwipeMessage = Kickstarter_OnSwipeMessage,
                        OnPairingErrorMessage = Kickstarter_OnPairingErrorMessage,
                        OnAttachValidOutcomeAmountException = FromKickstarter_CaughtValidOutcomeAmountException,
                        OnDettachValidOutcomeAmountException = FromKickstarter_StartingTransactionCaughtValidOutcomeAmountException,
                        OnAttachCrash = FromKickstarter_CaughtCrash,
                        OnDettachCrash = FromKickstarter_StartingTransactionCaughtCrash
                    });
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.KickstarterStarted);
                }
                catch (Exception ex)
                {
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.KickstarterMessagesHookUpError);
                    base.Logger.LogException(ex);
                    Application.Current.MainPage = new ContentPage
                    {
                        Title = AppResources.Title_DeepLinkIssue,
                        Content = new Label
                        {
                            Text = AppResources.Message_DeepLinkIssue
                        }
                    };
                }
            }

            // Holding the local function as a Func lets the UI-thread lambda at the end await it.
            Func<Task> work = HookUpKickstarterAsync;
            // Added on each appearance; OnDisappearing removes it, so the appear and disappear
            // calls must stay paired or the watcher runs more than once.
            this.CardReadingViewModel.PropertyChanged += Flow_CanOpenManual_Changed;
            await base.PermissionService.SetLoadingComplete();
            // Removed again in OnDisappearing, OnPopupInitiatedDisconnect_OnDisconnected and
            // OpenPopupWhileDisconnected_OnConnected; removing a handler that is not attached has
            // no effect in C#.
            CardReader.DisconnectCompleted += this.OnPopupInitiatedDisconnect_OnDisconnected;
            // Off before on, as the resubscribe does: the constructor has subscribed already, and
            // the screen appears again after each popup, so the handlers stay attached once.
            CardReaderManagerSubscriptionOff();
            CardReaderManagerSubscriptionOn();
            // Queued after all subscriptions, so kickstarter callbacks find their card-reader
            // handlers already in place.
            InvokeOnUiThread(async () => await work());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FromKickstarter_AttachDisconnected()
        {
            CardReader.UseSDKDettach();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FromKickstarter_DettachDisconnected()
        {
            // Unlike the attach variant, a disconnect during a dettach transaction also clears the
            // inner message.
            base.InnerMessage = "";
            CardReader.UseSDKDettach();
        }

        /// <summary>
        /// Only the card-reading watcher and the popup disconnect handler are removed here;
        /// kickstarter listeners and card-reader manager subscriptions stay attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDisappearing()
        {
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.OnDisappearing);
            this.CardReadingViewModel.PropertyChanged -= Flow_CanOpenManual_Changed;
            CardReader.DisconnectCompleted -= this.OnPopupInitiatedDisconnect_OnDisconnected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAppearing_Message()
        {
            OnAppearing();
        }

        /// <summary>
        /// Work runs synchronously when the caller is already on the main thread and is queued
        /// otherwise, so callers cannot assume the work has finished when this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunOnCorrectThread(Action work)
        {
            if (MainThread.IsMainThread)
            {
                work();
                return;
            }

            Device.BeginInvokeOnMainThread(work);
        }

        /// <summary>
        /// Returns at once if the reader is connected. Otherwise it waits for either a finished
        /// pairing (when bonded) or a listening-mode toggle (when not bonded), and only then checks
        /// the reader and starts a transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartTransactionFlow_MaybeDeviceDisconnected(VP3300ManagerMessage message)
        {
            if (CardReader.State.IsConnected())
            {
                return;
            }

            base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_Start);
            // Kicks off the kickstarter, checks the reader without connecting, then dispatches on
            // the main thread: MSR or EMV args run a transaction, other arg types or a missing
            // reader show a message, and GetArgs errors go to HandleArgumentProvideError.
            async Task Start()
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_Check);
                await beginKickstart();
                bool readerFound = await CardReader.CheckForReader(doConnect: false);
                RunOnCorrectThread(delegate
                {
                    if (readerFound)
                    {
                        try
                        {
                            IBaseTransactionArgs baseTransactionArgs = DeepLinkArgsProvider.GetArgs(DeepLinkArgsTarget.BaseFields);
                            base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionMethod, baseTransactionArgs.Method);
                            base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionOptions, baseTransactionArgs.Options);
                            // MSR is tested first, so an args object that implements both
                            // interfaces runs as MSR.
                            if (baseTransactionArgs is IMsrTransactionArgs args)
                            {
                                RunTransaction_MSR(args);
                            }
                            else if (baseTransactionArgs is IEmvTransactionArgs emvArgs)
                            {
                                RunTransaction_EMV(emvArgs);
                            }
                            else
                            {
                                SetMessage(AppResources.Message_ThreefoldUnrecognizedTransactionType);
                            }
                        }
                        catch (Exception ex)
                        {
                            HandleArgumentProvideError(ex);
                        }
                    }
                    else
                    {
                        SetMessage(AppResources.Message_ThreefoldCheckForReaderFailure);
                    }
                });
            }

            async Task beginKickstart()
            {
                await Kickstarter.BeginKickstart();
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_FetchingArgs);
            }

            // One-shot handler: it removes itself before starting, so a later PairingCompleted
            // does not start a second transaction.
            async void onPairingCompleted(object? sender, EventArgs args)
            {
                CardReader.PairingCompleted -= onPairingCompleted;
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_PairingCompleted);
                await Start();
            }

            if (Session.IsBonded)
            {
                // The caller's message object is changed too, so later readers of message.Message
                // see the pairing prompt.
                message.Message = AppResources.Message_DeepLinkPairingPrompt;
                SetMessage(AppResources.Message_DeepLinkPairingPrompt);
                CardReader.RunBondDeviceFlow_DeepLinkStrict(reconnectToSavedDevice: false);
                CardReader.PairingCompleted += onPairingCompleted;
            }
            else
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_Preparing);
                // Also one-shot; it removes itself from ToggledListeningMode before running Start.
                async void onListeningModeToggled(object? sender, CardReaderToggledEventArgs args)
                {
                    CardReader.ToggledListeningMode -= onListeningModeToggled;
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_ListeningModeToggled);
                    await Start();
                }

                // The model and connection type are set before the listening-mode toggle so that
                // the toggle targets the VP3300 only.
                CardReader.ModelNumber = CardReaderModel.VP3300;
                CardReader.SetKBAndConnectionType(onlyThisDevice: true);
                RunOnCorrectThread(delegate
                {
                    SetMessage(AppResources.Message_DeepLinkPairingPrompt);
                    CardReader.ToggleSpecificListeningMode(reconnectToSavedDevice: false);
                    CardReader.ToggledListeningMode += onListeningModeToggled;
                });
            }
        }

        /// <summary>
        /// Awaits a hard Bluetooth reset and switches to SDK connect. On the main thread, if this
        /// page is still current, it shows the ready message and popup and queues the reader check.
        /// The bond check runs after the dispatch, whatever the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void FromKickstarter_ConnectedToDevice()
        {
            async Task CheckReaderAndRunTransaction()
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.FromKickstarter_ConnectedToDevice_Flow);
                bool readerFound = await CardReader.CheckForReader(doConnect: false);
                RunOnCorrectThread(delegate
                {
                    // The page is checked again after the awaited reader check, because the user
                    // may have left the screen in the meantime.
                    if (CurrentPageIsCorrect)
                    {
                        if (readerFound)
                        {
                            base.Logger.LogMessageFormat(Log.DeepLinkTrans.FromKickstarter_ConnectedToDevice_CheckForReaderSuccess);
                            try
                            {
                                IBaseTransactionArgs baseTransactionArgs = DeepLinkArgsProvider.GetArgs(DeepLinkArgsTarget.BaseFields);
                                base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionMethod, baseTransactionArgs.Method);
                                base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionOptions, baseTransactionArgs.Options);
                                if (baseTransactionArgs is IMsrTransactionArgs args)
                                {
                                    RunTransaction_MSR(args);
                                }
                                else if (baseTransactionArgs is IEmvTransactionArgs emvArgs)
                                {
                                    RunTransaction_EMV(emvArgs);
                                }
                                else
                                {
                                    SetMessage(AppResources.Message_ThreefoldUnrecognizedTransactionType);
                                }
                            }
                            catch (Exception ex)
                            {
                                HandleArgumentProvideError(ex);
                            }
                        }
                        else
                        {
                            base.Logger.LogMessageFormat(Log.DeepLinkTrans.FromKickstarter_ConnectedToDevice_CheckForReaderFail);
                            SetMessage(AppResources.Message_ThreefoldCheckForReaderFailure);
                        }
                    }
                });
            }

            Func<Task> work = CheckReaderAndRunTransaction;
            await CardReader.ResetBluetoothHard();
            CardReader.UseSDKConnect();
            RunOnCorrectThread(delegate
            {
                if (CurrentPageIsCorrect)
                {
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.FromKickstarter_ConnectedToDevice);
                    SetMessage(AppResources.Ready_ForPaymentMethod);
                    ShowPopup_InitiateTransaction();
                    InvokeOnUiThread(async () => await work());
                }
            });
            CheckBondStateOfPairedDevice();
        }

        /// <summary>
        /// The disconnect reason is stored in Session before OldDisconnect, so the disconnect
        /// handling that follows can tell why the link dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FromKickstarter_DifferentDeviceConnected()
        {
            RunOnCorrectThread(delegate
            {
                if (CurrentPageIsCorrect)
                {
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.ConnectToOtherDeviceCluster);
                    CakeLog cakeLog = base.Logger;
                    cakeLog.LogMessageFormat(Log.DeepLinkTrans.SettingToDefaultDisconnectReason);
                    Session.BecauseDeepLinkConnectedToOtherDevice = CakeDisconnectReason.DeepLinkConnectedToOtherDevice;
                    cakeLog.LogMessageFormat(Log.DeepLinkTrans.DisconnectReasonHasBeenSet);
                    CardReader.OldDisconnect();
                }
            });
        }

        /// <summary>
        /// Installs a pairing inner logger whose messages show the preparing text, sets the
        /// permission page, shows a start-transaction indicator, awaits the kickstart, then checks
        /// the reader before choosing between a transaction and OnConnecting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void StartTransactionFlow_MaybeConnectedAndBusy(VP3300ManagerMessage message)
        {
            // Set inside the main-thread lambda below; it stays null until that lambda has run.
            string restartTransMsg = null;
            async Task CheckReaderAndStart()
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_Check);
                await logFetchingArgs();
                bool readerFound = await CardReader.CheckForReader(doConnect: false);
                RunOnCorrectThread(delegate
                {
                    base.DialogService.HideActivityIndicator();
                    // A missing reader, a page change, an activity indicator still showing, or an
                    // open alert all fall back to OnConnecting instead of starting a transaction.
                    if (readerFound && CurrentPageIsCorrect && !base.DialogService.HasActivityIndicator && !base.DialogService.HasAlert)
                    {
                        try
                        {
                            IBaseTransactionArgs baseTransactionArgs = DeepLinkArgsProvider.GetArgs(DeepLinkArgsTarget.BaseFields);
                            base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionMethod, baseTransactionArgs.Method);
                            base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionOptions, baseTransactionArgs.Options);
                            if (baseTransactionArgs is IMsrTransactionArgs args)
                            {
                                RunTransaction_MSR(args);
                            }
                            else if (baseTransactionArgs is IEmvTransactionArgs emvArgs)
                            {
                                RunTransaction_EMV(emvArgs);
                            }
                            else
                            {
                                SetMessage(AppResources.Message_ThreefoldUnrecognizedTransactionType);
                            }
                        }
                        catch (Exception ex)
                        {
                            HandleArgumentProvideError(ex);
                        }
                    }
                    else
                    {
                        OnConnecting();
                    }
                });
            }

            // Each message logged through the inner logger replaces the screen text with the
            // preparing message and notifies the permission view model.
            Action<CakeLogMessage> onMessage = delegate (CakeLogMessage logMessage)
            {
                RunOnCorrectThread(delegate
                {
                    PermissionViewModelInform();
                    string value = AppResources.Message_DeepLinkPreparing.Value;
                    base.Logger.LogMessageFormat(value);
                    SetMessage(value);
                });
            };

            using (ObservableInnerLoggerV5<CakeLogMessage> innerLogger = new ObservableInnerLoggerV5<CakeLogMessage>(onMessage))
            {
                // Off the main thread the assignment is queued, so it may take effect after the
                // permission page and indicator lines below have run.
                if (MainThread.IsMainThread)
                {
                    base.Logger.InnerMessage = innerLogger;
                }
                else
                {
                    Device.BeginInvokeOnMainThread(delegate
                    {
                        base.Logger.InnerMessage = innerLogger;
                    });
                }

                PermissionViewModel.CurrentPage = Permissioning.DeepLinkPairing;
                RunOnCorrectThread(delegate
                {
                    // The KS_StartTransaction template gets its METHOD placeholder from
                    // Session.OldMethod, unlike StartTransactionForAlreadyConnectedDevice, which
                    // uses the fetched args.
                    restartTransMsg = AppResources.ResourceManager.GetString("KS_StartTransaction").Inject(new
                    {
                        METHOD = Session.OldMethod.ToNiceString()
                    });
                    base.DialogService.ShowActivityIndicator(restartTransMsg);
                });
                await Kickstarter.BeginKickstart();
                CheckReaderAndStart();
            }

            async Task logFetchingArgs()
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_FetchingArgs);
            }
        }

        /// <summary>
        /// The disconnected popup path is taken only when manual entry is not allowed and the
        /// reader reports disconnected; every other case opens the base popup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ShowCardReaderConnectPopup(object sender, EventArgs e)
        {
            if (this.CardReadingViewModel.CanOpenManual)
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.OpeningPopupIsAllowedManualIsAllowed);
            }

            if (!this.CardReadingViewModel.CanOpenManual && CardReader.State.IsDisconnected())
            {
                OpenPopupWhileDisconnected();
                return;
            }

            base.Logger.LogMessageFormat(Log.DeepLinkTrans.OpenPopupWhileConnected);
            base.ShowCardReaderConnectPopup(sender, e);
        }

        /// <summary>
        /// Removes both handlers so it runs once, awaits a decrement by the whole
        /// KickstarterCounter, then opens the base popup with null sender and args.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OpenPopupWhileDisconnected_OnConnected()
        {
            CardReader.DisconnectCompleted -= this.OnPopupInitiatedDisconnect_OnDisconnected;
            CardReader.ListeningModeToggled -= this.OpenPopupWhileDisconnected_OnConnected;
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.OpenPopupReaderLT);
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.DecrementingKickstarterTransactionCount);
            await Kickstarter.DecrementTransactionCount(byAmount: CardReadingViewModel.KickstarterCounter);
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.OpenPopupReaderUT);
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.OpeningPopup);
            base.ShowCardReaderConnectPopup(null, null);
        }

        /// <summary>
        /// Pairing errors are shown whatever page or alert is current, unlike swipe messages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Kickstarter_OnPairingErrorMessage(string message)
        {
            LogMsg(Log.DeepLinkTrans.KickstarterPairingMessage + " " + message);
            RunOnCorrectThread(delegate
            {
                SetMessage(message);
            });
        }

        /// <summary>
        /// Swipe messages are shown only on this page with no alert open; in the other two cases
        /// they are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Kickstarter_OnSwipeMessage(string message)
        {
            if (!CurrentPageIsCorrect)
            {
                LogMsg(Log.DeepLinkTrans.IgnoringSwipeMessageSwipeScreenIsNotCurrent + " " + message);
            }
            else if (!base.DialogService.HasAlert)
            {
                LogMsg(Log.DeepLinkTrans.KickstarterSwipeMessage + " " + message);
                RunOnCorrectThread(delegate
                {
                    SetMessage(message);
                });
            }
            else
            {
                LogMsg(Log.DeepLinkTrans.IgnoringSwipeMessageBecauseDialogIsShown + " " + message);
            }
        }

        /// <summary>
        /// Adds or removes the resubscribe handler alongside the base subscription switch, keeping
        /// the add and the removal symmetric.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CardReaderManagerSubscriptionAfterAsync(bool subscribe)
        {
            if (subscribe)
            {
                CardReader.DisconnectCompleted += CardReaderManager_OnDisconnected_Resubscribe;
            }
            else
            {
                CardReader.DisconnectCompleted -= CardReaderManager_OnDisconnected_Resubscribe;
            }
        }

        /// <summary>
        /// Subscriptions are turned off before on so the handlers are not added twice. The reader
        /// then switches to SDK dettach mode and tries to initialise the device again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderManager_OnDisconnected_Resubscribe()
        {
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.ReSubscribingCallbacksSDKDisconnectEventFiredAndCurrentPageIsCorrect);
            CardReaderManagerSubscriptionOff();
            CardReaderManagerSubscriptionOn();
            CardReader.UseSDKDettach();
            CardReader.AttemptToInitializeDevice();
        }

        /// <summary>
        /// Both branches touch the same four events; calling the subscribe branch twice without the
        /// unsubscribe branch attaches each handler twice, because C# events allow duplicates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FirstDeviceBondServiceSubscriptions(bool subscribe)
        {
            if (subscribe)
            {
                base.InnerMessage = "";
                FirstDeviceBondService.OnBluetoothScanStartedOrPending += FirstDeviceBondService_OnBluetoothScanStartedOrPending_SetMessage;
                FirstDeviceBondService.OnPairedDevice += FirstDeviceBondService_OnPairedDevice;
                FirstDeviceBondService.OnBondStarted += FirstDeviceBondService_OnBondStarted;
                FirstDeviceBondService.OnBluetoothDisabled += FirstDeviceBondService_OnBluetoothDisabled;
            }
            else
            {
                FirstDeviceBondService.OnBluetoothScanStartedOrPending -= FirstDeviceBondService_OnBluetoothScanStartedOrPending_SetMessage;
                FirstDeviceBondService.OnPairedDevice -= FirstDeviceBondService_OnPairedDevice;
                FirstDeviceBondService.OnBondStarted -= FirstDeviceBondService_OnBondStarted;
                FirstDeviceBondService.OnBluetoothDisabled -= FirstDeviceBondService_OnBluetoothDisabled;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FirstDeviceBondService_OnBluetoothScanStartedOrPending_SetMessage()
        {
            RunOnCorrectThread(delegate
            {
                PermissionViewModelInform();
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FirstDeviceBondService_OnPairedDevice(IBluetoothScannedDevice maybeDevice)
        {
            // The name is captured before the dispatch; a null device gives a null name to
            // SetPairedDeviceName.
            string maybeDeviceName = maybeDevice?.Name;
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_OnPairedDeviceFound);
            base.InnerMessage = "";
            // One-shot: it removes itself so that only the first paired device reported sets the
            // name.
            FirstDeviceBondService.OnPairedDevice -= this.FirstDeviceBondService_OnPairedDevice;
            RunOnCorrectThread(delegate
            {
                SetPairedDeviceName(maybeDeviceName);
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FirstDeviceBondService_OnBondStarted(IBluetoothScannedDevice device)
        {
            RunOnCorrectThread(delegate
            {
                PermissionViewModelInform();
            });
        }

        /// <summary>
        /// Runs on the calling thread with no main-thread switch. It drops the paired-device
        /// handler, clears IsBonding and goes straight to OnConnecting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FirstDeviceBondService_OnBluetoothDisabled()
        {
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.Threefold_OnBluetoothDisabled);
            FirstDeviceBondService.OnPairedDevice -= this.FirstDeviceBondService_OnPairedDevice;
            base.IsBonding = false;
            OnConnecting();
        }

        /// <summary>
        /// The base handler always runs first. Messages arriving while this page is not current are
        /// ignored; otherwise the message updates the screen and is then routed by its type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Virtual_CardReaderManager_OnMessage(VP3300ManagerMessage message)
        {
            base.OnCardReaderManagerMessage(message);
            if (!CurrentPageIsCorrect)
            {
                return;
            }

            // With Flow null, both comparisons are false and the branch is skipped. A finished
            // flow queues the error page, but this method still goes on to handle the message.
            if (Flow?.State == UIFlowState.TransactionFinishedFatalError || Flow?.State == UIFlowState.TransactionFinishedSuccessfully)
            {
                // The fallback text covers Flow becoming null between the state check and this
                // read.
                base.ErrorText = Flow?.ErrorText ?? "Flow already nulled out";
                LogMsg("Flow ! This error text was set in kickstarter finish area " + base.RawExplain(base.ErrorText));
                InvokeOnUiThread(delegate
                {
                    base.DialogService.HideActivityIndicator();
                    base.PermissionService.SetLoadingComplete();
                    NavigateToErrorPage();
                });
            }

            LogMsg("Eager variable creation 3 " + message.Message);
            RunOnCorrectThread(delegate
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.AboutToRunOnCorrectThread + " " + base.InnerMessage + ", " + message.Message);
                base.DialogService.HideActivityIndicator();
                // A null message text shows the unknown message instead of an empty line.
                base.InnerMessage = message.Message ?? AppResources.Message_Unknown;
                if (message.NoChargeLED)
                {
                    NoChargeLED();
                }
                else
                {
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.AboutToLogTheMessage + " " + message.Message);
                    LogMsg("keep buttons and LED service viewmodel likely is responsible for these wake messages ! This is the one responsible for the VP3300 UI update 3 " + message.Message);
                }

                base.Logger.LogMessageFormat(Log.DeepLinkTrans.AboutToChangePermission + " " + base.InnerMessage + ", " + message.Message);
                base.PermissionViewModel.HideLoading();
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.HidingLoadingScreenFromFlow + " " + base.InnerMessage + ", " + message.Message);
                if (message.MessageType == VP3300ManagerMessageType.Success || message.MessageType == VP3300ManagerMessageType.Informational)
                {
                    // The begin-and-finish work function is set only when a success or
                    // informational message arrives while the connecting flag is still false; the
                    // flag is then raised.
                    if (!IsConnecting3300)
                    {
                        base.Logger.LogMessageFormat(Log.DeepLinkTrans.TransactionStartToBeginningAndFinish + " " + message.Message);
                        SetTransactionStartWorkFunction_BeginAndFinish();
                    }

                    base.IsConnecting3300 = true;
                    switch (message.MessageAs)
                    {
                        // A pairing start cancels the watchdog, stops listening for paired
                        // devices, restarts the transaction using the KS_BondStartedRestart text,
                        // and clears both connecting and ready flags.
                        case VP3300ManagerMessageKind.IsBluetoothPairingBegun:
                            CancelTimeoutWatchdog();
                            FirstDeviceBondService.OnPairedDevice -= FirstDeviceBondService_OnPairedDevice;
                            SetPairedDeviceName(CardReader.PairedDeviceNameGivenToSDK);
                            RestartTransaction(AppResources.ResourceManager.GetString("KS_BondStartedRestart").Inject(new
                            {
                                METHOD = Session.OldMethod.ToNiceString()
                            }));
                            CardReader.UseSDKReconnect();
                            IsConnecting3300 = false;
                            IsReadyTo3300 = false;
                            break;
                        // The raw message goes to FoundPeripheral after the model is pinned to
                        // VP3300; the flags then mark connecting but not ready.
                        case VP3300ManagerMessageKind.ConnectingMessages:
                            CancelTimeoutWatchdog();
                            SetPairedDeviceName(CardReader.PairedDeviceNameGivenToSDK);
                            CardReader.ModelNumber = CardReaderModel.VP3300;
                            CardReader.FoundPeripheral(message.RawMessage);
                            IsConnecting3300 = true;
                            IsReadyTo3300 = false;
                            break;
                        // The screen moves to swipe-ready only when Session reports busy or ready;
                        // in any other state this message changes nothing.
                        case VP3300ManagerMessageKind.TransactionStartReadyForSwipeMessages:
                            if (Session.IsBusy)
                            {
                                LogMsg("VP3300 UI updated because ReadyForSwipeMessages !" + message.RawMessage);
                                CancelTimeoutWatchdog();
                                IsConnecting3300 = false;
                                IsReadyTo3300 = true;
                                IsSwiping = false;
                                SetSwipeParams(VP3300ManagerMessageKind.SwipeReady);
                            }

                            if (Session.IsReady)
                            {
                                LogMsg("VP3300 UI updated because ReadyForSwipeMessages !" + message.RawMessage);
                                CancelTimeoutWatchdog();
                                IsConnecting3300 = false;
                                IsReadyTo3300 = true;
                                IsSwiping = false;
                                SetSwipeParams(VP3300ManagerMessageKind.SwipeReady);
                            }

                            break;
                        // Clears the connecting, ready and swiping flags, then chooses a follow-up
                        // by session state: busy restarts the busy path with this message, ready
                        // shows the raw text and restarts, and any other state just shows the
                        // message.
                        case VP3300ManagerMessageKind.TransactionStartCompletedSwipeMessages:
                            CancelTimeoutWatchdog();
                            IsConnecting3300 = false;
                            IsReadyTo3300 = false;
                            IsSwiping = false;
                            LogMsg("_peripheralHasCompletedSwipe !" + message.RawMessage);
                            if (IsSwiping)
                            {
                                LogMsg("_peripheralHasCompletedSwipe  " + message.RawMessage);
                                SetMessage(message.Message);
                                SetSwipeParams(VP3300ManagerMessageKind.SwipeTransaction);
                            }
                            else if (Session.IsBusy)
                            {
                                LogMsg("IsBusy for pAH !" + message.RawMessage);
                                RestartTransaction_MaybeConnectedAndBusy(message);
                                IsSwiping = false;
                            }
                            else if (Session.IsReady)
                            {
                                LogMsg("IsReady for pAH " + message.RawMessage);
                                SetMessage(message.RawMessage);
                                RestartTransaction_The30SecondRule_MaybeConnectedAndBusy();
                                IsSwiping = false;
                            }
                            else
                            {
                                LogMsg("Unknown state... " + " outerMessage: " + message.Message + " state: " + Session.CurrentState);
                                SetMessage(message.Message);
                            }

                            break;
                    }

                    return;
                }

                // Error messages are dropped while an alert is open. Otherwise the listening mode
                // is toggled, the error is tracked, and the strict error flow runs.
                if (message.MessageType == VP3300ManagerMessageType.Error)
                {
                    if (base.DialogService.HasAlert)
                    {
                        LogMsg($"Ignoring error screen because html page is open _message {message.Message} _rawMessage {message.RawMessage}");
                    }
                    else
                    {
                        base.Logger.LogMessageFormat(Log.DeepLinkTrans.Error357page + " " + message.Message);
                        base.PermissionViewModel.HideLoading();
                        CardReader.ToggleSpecificListeningMode();
                        // ExtraMessage takes priority; Message is used only when ExtraMessage is
                        // null.
                        base.ErrorText = message.ExtraMessage ?? message.Message;
                        // Snapshot of session and device fields sent with the error so the tracked
                        // event records the reader state at failure time.
                        var data = new
                        {
                            method = Session.OldMethod,
                            model = CardReaderModel.VP3300.ToString(),
                            error = base.ErrorText,
                            native_error_code = Session.NativeErrorCode,
                            device_type = Session.DeviceType,
                            device_id = Session.PeripheralID,
                            device = CardReader.PairedDeviceNameGivenToSDK,
                            device_connected = Session.IsConnecting3300,
                            debug = LoggerWebView.LastError,
                            platform = DeviceInfo.Platform.ToString()
                        };
                        LoggerWebView.SendCustomerTrack(data);
                        base.Logger.LogMessageFormat(Log.DeepLinkTrans.StartingErrorFlow);
                        CardReader.RunErrorFlow_DeepLinkStrict();
                    }
                }
                else
                {
                    // Any other message type only hides the permission loading view.
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.MessageTypeMissMatch_RanOthersPermissionViewModelHideLoading + " " + base.InnerMessage + ", " + message.Message);
                    base.PermissionViewModel.HideLoading();
                }
            });
        }

        /// <summary>
        /// Fills transaction fields from session and view-model state. Session values are written
        /// only when present, so base defaults survive when they are absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProvideEmvMsrArguments(ref IBaseTransactionArgs args)
        {
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.ProvideEmvMsrArguments);
            // An explicit session value wins; otherwise only a reset app version forces true, and
            // in all other cases the field keeps its default.
            if (Session.IsFirstTransactionForVersionOfApp.HasValue)
            {
                args.Software.IsFirstTransactionForVersionOfApp = Session.IsFirstTransactionForVersionOfApp.Value;
            }
            else if (Session.WasAppVersionReset == true)
            {
                args.Software.IsFirstTransactionForVersionOfApp = true;
            }

            if (Session.WasRegisteredWithKickstarterForDeviceChange.HasValue)
            {
                args.Software.WasRegisteredWithKickstarterForDeviceChange = Session.WasRegisteredWithKickstarterForDeviceChange;
            }

            // Location data is attached only when a current location is known; the time zone is
            // not sent without it.
            if (base.Location.Current != null)
            {
                args.Software.Intrusion = new DeviceIntrusionData
                {
                    OptionalDeviceLongitude = base.Location.Current.Longitude,
                    OptionalDeviceLatitude = base.Location.Current.Latitude,
                    OptionalTimeZone = base.DateTimeProvider.TimeZoneId
                };
            }

            // Example: with a counter of 3, the kickstarter count drops by 3 and the counter is
            // set to 0, so the next call only logs that the counter is zero. If the decrement
            // throws, the counter keeps its value.
            if (_cardReadingViewModel.KickstarterCounter != 0)
            {
                try
                {
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.DecrementingKickstarterTransactionCountByAmount + " " + _cardReadingViewModel.KickstarterCounter);
                    Kickstarter.DecrementTransactionCount(_cardReadingViewModel.KickstarterCounter);
                    base.Logger.LogMessageFormat(Log.DeepLinkTrans.SetKickstarterCounterToZero);
                    _cardReadingViewModel.KickstarterCounter = 0;
                }
                catch (Exception ex)
                {
                    base.Logger.LogException("OnTransactionProvideArguments", ex);
                    HandleException(ex, showAlert: false);
                }
            }
            else
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.TryingToDecrementHandleCounterButCounterIsZero);
            }

            // The re-enable flag is used once: it is cleared whether or not signature data was
            // set.
            if (Session.ReEnableSignature)
            {
                SetSignatureData();
            }

            Session.ReEnableSignature = false;
            if (PrincipalKey != null)
            {
                args.Fields.PrincipalKey = PrincipalKey;
            }

            // The redirect URL fills PostbackUrl only when PostbackUrl reads as empty through
            // ValueOrEmptyString, so a caller-supplied postback is kept.
            if (args.Fields.PostbackUrl.ValueOrEmptyString() == string.Empty && RedirectUrl != null)
            {
                args.Fields.PostbackUrl = RedirectUrl.ToString();
            }

            // These two run last, after every field override above.
            args.Fields.LeaveDefaultsEmpty();
            UpdateEmvTags(ref args.Fields.EmvTags);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMSRTransactionProvideDefaultArguments(ref IBaseTransactionArgs args)
        {
            // Base defaults are applied first, so the shared overrides in ProvideEmvMsrArguments
            // take precedence.
            base.OnMSRTransactionProvideDefaultArguments(ref args);
            ProvideEmvMsrArguments(ref args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEMVTransactionProvideDefaultArguments(ref IBaseTransactionArgs args)
        {
            base.OnEMVTransactionProvideDefaultArguments(ref args);
            ProvideEmvMsrArguments(ref args);
        }

        /// <summary>
        /// Runs only on the Input page with no alert. Args are fetched before any UI change, so a
        /// GetArgs failure returns without showing the indicator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartTransactionForAlreadyConnectedDevice()
        {
            if (CurrentPage != UIPage.Input || base.DialogService.HasAlert)
            {
                return;
            }

            IBaseTransactionArgs baseTransactionArgs;
            try
            {
                baseTransactionArgs = DeepLinkArgsProvider.GetArgs(DeepLinkArgsTarget.BaseFields);
                base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionMethod, baseTransactionArgs.Method);
                base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionOptions, baseTransactionArgs.Options);
            }
            catch (Exception ex)
            {
                HandleArgumentProvideError(ex);
                return;
            }

            string restartTransMsg = AppResources.ResourceManager.GetString("KS_StartTransaction").Inject(new
            {
                METHOD = baseTransactionArgs.Method.ToNiceString()
            });
            base.DialogService.ShowActivityIndicator(restartTransMsg);
            // async void fire-and-forget: the method returns as soon as the reader check starts.
            async void checkReaderAndRun()
            {
                bool readerFound = await CardReader.CheckForReader(doConnect: false);
                RunOnCorrectThread(delegate
                {
                    base.DialogService.HideActivityIndicator();
                    // Args matching neither MSR nor EMV do nothing here; any blocking condition
                    // sends the flow to OnConnecting instead.
                    if (readerFound && CurrentPageIsCorrect && !base.DialogService.HasActivityIndicator && !base.DialogService.HasAlert)
                    {
                        if (baseTransactionArgs is IMsrTransactionArgs msrArgs)
                        {
                            RunTransaction_MSR(msrArgs);
                        }
                        else if (baseTransactionArgs is IEmvTransactionArgs emvArgs)
                        {
                            RunTransaction_EMV(emvArgs);
                        }
                    }
                    else
                    {
                        OnConnecting();
                    }
                });
            }

            checkReaderAndRun();
        }

        /// <summary>
        /// The args are fetched only to check and log them; the initiate popup appears only when
        /// GetArgs succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowInitiateTransactionForProvidedArgs()
        {
            PermissionViewModelHideLoading();
            IBaseTransactionArgs baseTransactionArgs;
            try
            {
                baseTransactionArgs = DeepLinkArgsProvider.GetArgs(DeepLinkArgsTarget.BaseFields);
                base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionMethod, baseTransactionArgs.Method);
                base.Logger.LogFormat(Log.DeepLinkTrans.ProvidingArgsForTransactionOptions, baseTransactionArgs.Options);
                SetPairedDeviceName(CardReader.PairedDeviceNameGivenToSDK);
                ShowPopup_InitiateTransaction();
            }
            catch (Exception ex)
            {
                HandleArgumentProvideError(ex);
                return;
            }
        }

        /// <summary>
        /// NextMethod is read after Session.Reset, so it takes whatever OldMethod the reset leaves
        /// in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetStateForSearch()
        {
            base.InnerMessage = "";
            base.ErrorText = "";
            Session.Reset();
            PermissionViewModelReset();
            base.DialogService.ShowActivityIndicator(AppResources.Message_Searching);
            base.NextMethod = Session.OldMethod;
            base.IsSwiping = false;
            base.IsBonding = false;
            base.IsConnecting3300 = false;
        }

        /// <summary>
        /// The loading views are hidden, then a 500 ms pause passes before the reset shows the
        /// searching indicator on the main thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void HideLoadingThenResetState()
        {
            PermissionViewModelHideLoading();
            base.DialogService.HideActivityIndicator();
            await Task.Delay(500);
            RunOnCorrectThread(ResetStateForSearch);
        }

        /// <summary>
        /// The timeout starts only when a card-reading model is set; otherwise the user is sent to
        /// the error page with the same log text as title and message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartTimeoutIfCardReadingModelSet()
        {
            if (IsCardReadingModelSet())
            {
                DeepLinkFastTimeoutProvider.Start();
                return;
            }

            base.Logger.LogMessageFormat(Log.DeepLinkTrans.KickstarterCardReadingViewModelModelNotSet);
            NavigateToErrorPage(Log.DeepLinkTrans.KickstarterCardReadingViewModelModelNotSet, Log.DeepLinkTrans.KickstarterCardReadingViewModelModelNotSet);
        }

        /// <summary>
        /// Resets Bluetooth without awaiting, zeroes the kickstarter counter, stops the timer, then
        /// shows the awaiting-scan text and the device picker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimeoutElapsed()
        {
            int seconds = DeepLinkFastTimeoutProvider.TimeoutTicks.Seconds;
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.TimeoutSeconds + " " + seconds);
            CardReader.ResetBluetoothHard();
            CardReadingViewModel.KickstarterCounter = 0;
            base.Logger.LogMessageFormat(Log.DeepLinkTrans.SetKickstarterCounterToZero);
            DeepLinkFastTimeoutProvider.Update(stop: true);
            LoadingViewDeepLinkFastModel loading = base.Loading;
            string awaitingScanText = AppResources.Message_DeepLink_AwaitingCardScan;
            string pairedDeviceName = CardReader.PairedDeviceName2;
            // Example: with a null device name the detail is the awaiting-scan text followed by a
            // single space.
            loading.MessageDetail = awaitingScanText + " " + ((pairedDeviceName != null) ? pairedDeviceName : "");
            ShowLoadingDevicePickerAtStartup();
            // The full loading view is added only when the screen is not solely asking for a
            // reader connection for manual entry.
            if (!IsSolelyAskingReaderConnectForManual)
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.TimeoutAlsoShowingLoadingView);
                ShowLoadingView();
            }
        }

        /// <summary>
        /// Checks run in order and the first one that fails stops it: unfinished transactions go to
        /// the error page, allowed manual entry stays put, a timed-out provider stays put, and a
        /// missing model goes to the error page. Only then does it navigate to login.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void RemoveListenersAndReturnToLogin()
        {
            await Kickstarter.RemoveListeners();
            bool keepGoing = await Kickstarter.AllTransactionsCompleted_AlsoCallJustBefore();
            if (!keepGoing)
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.KickstarterTransactionsStillInProgress);
                NavigateToErrorPage(Log.DeepLinkTrans.KickstarterTransactionsStillInProgress, TaskHelper.ToPlainText(AppResources.ErrorMessage_DeepLink_KickstarterTransactionsStillInProgress));
                return;
            }

            if (CardReadingViewModel.CanOpenManual)
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.CanOpenManualIsSet);
                return;
            }

            // The false result of Update() is the timed-out case and logs DidTimeout.
            if (!DeepLinkFastTimeoutProvider.Update())
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.DidTimeout);
                return;
            }

            base.Logger.LogMessageFormat(Log.DeepLinkTrans.DidNotTimeout);
            if (!IsCardReadingModelSet())
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.KickstarterCardReadingViewModelModelNotSet);
                NavigateToErrorPage(Log.DeepLinkTrans.KickstarterCardReadingViewModelModelNotSet, Log.DeepLinkTrans.KickstarterCardReadingViewModelModelNotSet);
                return;
            }

            LogMsg(Log.DeepLinkTrans.TimeoutNotReachedReturningToLogin);
            InvokeOnUiThread(delegate
            {
                base.DialogService.HideActivityIndicator();
            });
            // IsLoggingOut stays true only while the login navigation is awaited.
            ViewModelLocator.Instance.Login.IsLoggingOut = true;
            await NavigateToLoginView();
            ViewModelLocator.Instance.Login.IsLoggingOut = false;
        }

        /// <summary>
        /// Same checks as RemoveListenersAndReturnToLogin, but it leaves the kickstarter listeners
        /// in place and skips the timeout check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void ReturnToLoginWhenTransactionsCompleted()
        {
            bool keepGoing = await Kickstarter.AllTransactionsCompleted_AlsoCallJustBefore();
            if (!keepGoing)
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.KickstarterTransactionsStillInProgress);
                NavigateToErrorPage(Log.DeepLinkTrans.KickstarterTransactionsStillInProgress, TaskHelper.ToPlainText(AppResources.ErrorMessage_DeepLink_KickstarterTransactionsStillInProgress));
                return;
            }

            if (CardReadingViewModel.CanOpenManual)
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.CanOpenManualIsSet);
                return;
            }

            if (!IsCardReadingModelSet())
            {
                base.Logger.LogMessageFormat(Log.DeepLinkTrans.KickstarterCardReadingViewModelModelNotSet);
                NavigateToErrorPage(Log.DeepLinkTrans.KickstarterCardReadingViewModelModelNotSet, Log.DeepLinkTrans.KickstarterCardReadingViewModelModelNotSet);
                return;
            }

            LogMsg(Log.DeepLinkTrans.TimeoutNotReachedReturningToLogin);
            InvokeOnUiThread(delegate
            {
                base.DialogService.HideActivityIndicator();
            });
            ViewModelLocator.Instance.Login.IsLoggingOut = true;
            await NavigateToLoginView();
            ViewModelLocator.Instance.Login.IsLoggingOut = false;
        }

        /// <summary>
        /// Same preparing-text inner logger as the busy transaction path, but assigned directly on
        /// the current thread with no main-thread check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UseDeepLinkPairingInnerLogger()
        {
            Action<CakeLogMessage> onMessage = delegate (CakeLogMessage logMessage)
            {
                RunOnCorrectThread(delegate
                {
                    PermissionViewModelInform();
                    string extraMessage = AppResources.Message_DeepLinkPreparing.Value;
                    base.Logger.LogMessageFormat(extraMessage);
                    SetMessage(extraMessage);
                });
            };
            using (ObservableInnerLoggerV5<CakeLogMessage> innerLogger = new ObservableInnerLoggerV5<CakeLogMessage>(onMessage))
            {
                base.Logger.InnerMessage = innerLogger;
                PermissionViewModel.CurrentPage = Permissioning.DeepLinkPairing;
            }
        }
    }
}
