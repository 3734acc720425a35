/*
 * Couples the VP3300 card reader view model to an SDKBLEFlow and reacts to reader events published
 * through EventDispatcher. CardReaderManagerSubscriptionAfterAsync adds or removes four handlers.
 * Connected starts the transaction, Disconnected refreshes the nav bar, and ConnectedAndBusy
 * checks for a reconnect before it restarts or resumes the EMV or MSR flow. OnAppearing_Message
 * installs a button callback that confirms EMV or MSR through a popup, then routes to
 * tap-to-phone, cached device info or manual entry. SDKPageControlTemplate only loads its XAML.
 */
using BelviLix.Common;
using static BelviLix.Common.Constants.BelviLixCommon;

namespace BelviLix
{
    #region view models
    internal partial class SDKVP3300ViewModel : AbstractVP3300ViewModel
    {
        #region local fields

        ///<summary>
        ///Ties current VM to the corresponding flow that intermediates the interaction with the card reader.
        ///</summary>
        private SDKBLEFlow Flow;
        #endregion local fields
        #region properties
        public override string LeftIcon => GlyphStrings.Wifi;
        public override bool IsEdit => false;
        #endregion
        #region overriden abstract methods
        /// <summary>
        /// The else branch removes exactly the four handler/event pairs the if branch adds; change
        /// both branches together so unsubscribing removes what subscribing added.
        /// </summary>
        protected override void CardReaderManagerSubscriptionAfterAsync(bool subscribe)
        {
            if (subscribe)
            {
                this.EventDispatcher.Subscribe(Connected_StartTransaction, BelviLixEvents.TransactionViewModel.VP3300.Connected);
                this.EventDispatcher.Subscribe(Disconnected_UpdateNavBar, BelviLixEvents.TransactionViewModel.VP3300.Disconnected);
                EventDispatcher.Subscribe(StartTransactionFlow_MaybeDeviceDisconnected, BelviLixEvents.TransactionViewModel.VP3300.DeviceDisconnected);
                EventDispatcher.Subscribe(StartTransactionFlow_MaybeConnectedAndBusy, BelviLixEvents.TransactionViewModel.VP3300.ConnectedAndBusy);
            }
            else
            {
                EventDispatcher.UnSubscribe(Connected_StartTransaction, BelviLixEvents.TransactionViewModel.VP3300.Connected);
                EventDispatcher.UnSubscribe(Disconnected_UpdateNavBar, BelviLixEvents.TransactionViewModel.VP3300.Disconnected);
                EventDispatcher.UnSubscribe(StartTransactionFlow_MaybeDeviceDisconnected, BelviLixEvents.TransactionViewModel.VP3300.DeviceDisconnected);
                EventDispatcher.UnSubscribe(StartTransactionFlow_MaybeConnectedAndBusy, BelviLixEvents.TransactionViewModel.VP3300.ConnectedAndBusy);
            }
        }
        #endregion

        #region subscription methods
        /*
         * Subscribe the connected event so that the transaction starts after the reader BLE connection
         */
        private async void Connected_StartTransaction()
        {
            // The handler is async void, so nothing awaits it; an exception from StartAsync is
            // caught here and only logged.
            try
            {
                await StartAsync();
            }
            catch (Exception ex)
            {
                Logger.AddLogMessage($"ERROR: {ex.Message}");
            }
        }
        /// <summary>
        /// A disconnect only re-sends the tap-to-phone message through the nav bar view model; the
        /// flow is left as it is.
        /// </summary>
        private void Disconnected_UpdateNavBar()
        {
            this.NavBarTapToPhoneAndSplashScreenViewModel.TransmitTapToPhoneMessageAsync();
        }
        private void StartTransactionFlow_MaybeDeviceDisconnected(IDTechManagerMessage message)
        {
            // Task.Run moves ev2uq onto the thread pool and the handler returns at once. The task
            // is discarded, so its exceptions are not seen here.
            Task.Run(async () => await ev2uq(message));
        }
        /// <summary>
        /// Asks the flow whether the reader had to reconnect and refreshes the nav bar. It then
        /// chooses between restarting and continuing the transaction.
        /// </summary>
        private async void StartTransactionFlow_MaybeConnectedAndBusy(IDTechManagerMessage message)
        {
            // Waits until the SDK reports it is ready for a new transaction, then builds the
            // restart notice. The lambda's bool goes back to the flow: a null result or any other
            // code yields false and builds nothing.
            async Task restartTransaction()
            {
                await Flow.ContinueWhenSDKIsReadyForNewTransaction(idTechResult =>
                {
                    var kontinue = idTechResult?.ResultCode == IDT_Result_Code.IDT_RESULT_READYFORNEWTRANSACTION;
                    if (kontinue)
                    {
                        string title = "Sorry!";
                        string restartTransMsg = "VP3300 needs to reconnect so the transaction needs to restart.";
                        var popUp = new BelviLix.ModalPopupPage.PopupWithCancelAccept(
                        new MessagePopupModel
                        {
                            Title = title,
                            Message = $"""
                        {restartTransMsg}
                        """,
                            Accept = this.translationResolverService.Get("GlobalStrings", "Ok"),
                            Cancel = null
                        },
                        BelviLix.PopupBackgroundParams.GetDefaultParams(), true)
                        {
                            // ARGB 200,0,0,0 is black at 200 of 255 alpha, about 78% opaque.
                            Background = System.Drawing.Color.FromArgb(200, 0, 0, 0)
                        };
                        GlobalSpinner.Instance.HideLoading(ApplicationPages.AppLoadingPage.Instance);
                        // Accept pops without animation. postPopUp runs on DISAPPEARING: it sets
                        // DisplayingMessage, cancels the reader transaction, shows an alert with
                        // the same text and pops again, without awaiting those calls.
                        ActionAccept accept = async (po) => await Navigation.PopAsync(false);
                        ActionAfterClosePopupDelegate postPopUp = () =>
                        {
                            UpdateNavBarState(ConnectionState.DisplayingMessage);
                            Flow.CancelTransactionWithAnswer();
                            App.Current.MainPage.DisplayAlert(title, restartTransMsg, "Ok");
                            Navigation.PopAsync();
                        };
                        ProcessAccept<MessagePopup> pa = new(popUp.model, popUp.view, typeof(VP3300Page<VP3300ViewModel>), Navigation, accept, ps: new Tuple<ActionAfterClosePopupDelegate, PopupStatus>(postPopUp, PopupStatus.DISAPPEARING));
                    }
                    return kontinue;
                });
            }

            var reconnectResult = await Flow.ReaderHadToReconnect();
            UpdateNavBarStateWhenAvailable();
            // A null or non-string message Object becomes ""; other text is trimmed and
            // lower-cased, so " Busy " becomes "busy".
            var status = (message?.Object as string ?? "")?.Trim().ToLower();
            // Example: isConnected true, hadToReconnect false and status "" give false, so the
            // last branch resumes the flow. isConnected false gives true.
            var mustRestart = reconnectResult.isConnected == false || reconnectResult.hadToReconnect == true || (status == "busy");
            // No DeviceInfo on the flow selects the path that only restarts and never calls
            // startFlow.
            var oldVersion = Flow.DeviceInfo == null;
            // A restart that is neither that path nor "busy", such as a disconnect with DeviceInfo
            // present, matches no inner branch and does nothing more.
            if (mustRestart)
            {
                ProcessAbstract flowy = null;
                if (oldVersion)
                {

                    await restartTransaction();
                }
                else if (status == "busy")
                {
                    /* Save the transaction name, we will need it */
                    SaveTransactionName();
                    // Firmware-update handling is set up only when DeveloperOptionsDisabled is not
                    // reported and the reader is connected.
                    if (!Tap2PhoneAvailability.HasFlags(TapToPhoneState.DeveloperOptionsDisabled) && reconnectResult.isConnected == true)
                    {
                        // Ready for card read maps to No; otherwise VerdadCachion false maps to
                        // Offline, and true or null maps to Starting.
                        SKBadgeCheckStatus val = SantaKruz_Version.IsReadyForCardRead ? SKBadgeCheckStatus.No : SantaKruz_Version?.VerdadCachion == false ? SKBadgeCheckStatus.Offline : SKBadgeCheckStatus.Starting;
                        this.OrangeDotCStatus = val;
                        this.OrangeDot_SK_StatusResponse("");
                        // On completion this callback sets DisplayingMessage, finishes the reader
                        // transaction and pops the page without animation.
                        flowy = new ProcessFwUpdate(Navigation, this.NavBarTapToPhoneAndSplashScreenViewModel, () =>
                        {
                            UpdateNavBarState(ConnectionState.DisplayingMessage);
                            CardReaderManager.FinishTransaction();
                            Navigation.PopAsync(false);
                        }, toExtend: true);
                    }

                    // Both steps run in this order whether or not the firmware process was
                    // created.
                    await restartTransaction();
                    await startFlow();
                }
            }
            else if (reconnectResult.isConnected == true)
            {
                await SeeOrangeDot();
                await startFlow();
            }
            // C# allows a local function to be used before its declaration. emvArgs is converted
            // with as, so an object of another type reaches StartEMVTransactionFlow as null;
            // without emvArgs, MSR uses BaseTransactionArgs.
            async Task startFlow()
            {
                if (emvArgs is not null)
                {
                    await Flow.StartEMVTransactionFlow(emvArgs as EMVTransactionArgs, this.DeviceInfo);
                }
                else
                {
                    await Flow.StartMSRTransactionFlow(this.BaseTransactionArgs, this.DeviceInfo);
                }
            }
        }

        /// <summary>
        /// The EMV pin pad or the manual MSR form opens on the thread pool, and the continuation
        /// re-subscribes events when SuscribedAllEvents is true. ContinueWith runs whether the
        /// opening succeeded or failed. The awaited task is the continuation, so an opening error
        /// is not rethrown here.
        /// </summary>
        protected override async void HandleOpenManualForm()
        {
            await Task.Run(async () =>
                        {
                            if (IsEmv)
                            {
                                await Flow.OpenEMVPinPad();
                            }
                            else
                            {
                                await Flow.OpenMSRManual();
                            }

                        }).
                        ContinueWith((x) =>
                        {
                            if (this.SuscribedAllEvents)
                            {
                                this.SubscribeEvents();
                            }
                        });

        }

        protected override void OnAppearing_Message()
        {
            // isEMV comes from the pressed button. A language key missing from the page's
            // LanguageKeys gives null, and the ?. leaves that popup callback null.
            this.ButtonToShowFromEvent.Callback = async (isEMV) =>
            {
                const string title = "Alert!";
                var viewLanguageKeys = VP3300Page<VP3300ViewModel>.LanguageKeys;
                var viewMessageAlert = viewLanguageKeys.GetValueOrDefault(VP3300Page.Keys.MessageAlert);
                var viewContinueActionSentence = viewLanguageKeys.GetValueOrDefault(VP3300Page.Keys.ContinueActionSentence);
                var transactionTypeAction = isEMV ? "EMV" : "MSR";

                var payload = new MessagePopupModel
                {
                    Title = title,
                    Callback = viewMessageAlert?.Callback(this),
                    Message = transactionTypeAction,
                    Callback2 = viewContinueActionSentence?.Callback(this),
                    Accept = this.translationResolverService.Get("GlobalStrings", GlobalStrings.Ok),
                    Cancel = this.translationResolverService.Get("GlobalStrings", GlobalStrings.Cancel)
                };

                this.Logger.AddLogMessage($"IDTech: {transactionTypeAction} Button Pressed.");

                var popUp = new BelviLix.ModalPopupPage.PopupWithCancelAccept(
                    payload,
                    BelviLix.PopupBackgroundParams.GetDefaultParams(), true)
                {
                    Background = System.Drawing.Color.FromArgb(200, 0, 0, 0)
                };

                // Accepting pops the page without animation; the DISAPPEARING action below does
                // the EMV or MSR routing.
                ProcessAccept<MessagePopup> pa = new(popUp.model, popUp.view, typeof(VP3300Page<VP3300ViewModel>), Navigation,
                                (po) =>
                                {
                                    return Navigation.PopAsync(false);
                                },
                                ps: new Tuple<ActionAfterClosePopupDelegate, PopupStatus>(() =>
                {
                    this.Sound.PlayButtonTap?.Invoke();

                    // An unsubscribe failure is logged so that routing still continues.
                    try
                    {
                        UnSubscribeEvents();
                    }
                    catch (Exception ex)
                    {
                        Logger.AddLogMessage($"ERROR: {ex.Message}");
                    }

                    var platformSupportsTapToPhone = Tap2PhoneAvailability.HasFlags(TapToPhoneState.PlatformCanSupportTapToPhone);
                    var tapToPhoneInstalledFlag = Tap2PhoneAvailability.HasFlags(TapToPhoneState.TapToPhoneInstalled);
                    // Either DeviceInfo reporting a connection counts; a null DeviceInfo counts as
                    // not connected.
                    var deviceConnected = ((IDTech.DeviceInfo?.IsConnected() == true) || (Flow.DeviceInfo?.IsConnected() == true));
                    if (isEMV == true)
                    {
                        // With both tap-to-phone fields true, this opens manual EMV, sets Launch,
                        // reports sub-model and SDK info on a new line, shows tap-to-phone and
                        // stops.
                        if (this.tapToPhoneInstalled && this.tapToPhoneAvailableOnDevice)
                        {
                            /* Tap2Phone OR Manual EMV */
                            this.HandleEMVManual();
                            this.OrangeDotCStatus = SKBadgeCheckStatus.Launch;
                            this.OrangeDot_SK_StatusResponse($"ðŸš€ðŸš€ðŸš€ðŸš€ðŸš€ðŸš€ðŸš€{Environment.NewLine}{this.DeviceVersionInfo.SubModelAndSDKInfo()}");
                            this.ShowTTP();

                            return;
                        }
                        // A state of exactly TapToPhoneFeatureEnabled (1) meets the first clause,
                        // and 1 | 4 = 5 meets the second. A state like 1 | 8 = 9 meets neither and
                        // ends the EMV branch with no action.
                        if ((Tap2PhoneAvailability == TapToPhoneState.TapToPhoneFeatureEnabled && !platformSupportsTapToPhone) || (Tap2PhoneAvailability.HasFlags(TapToPhoneState.TapToPhoneFeatureEnabled) && tapToPhoneInstalledFlag))
                        {
                            MarkErrorStateOnView(TapToPhoneAvailabilityErrorMessage(Tap2PhoneAvailability));
                            return;
                        }
                    }
                    else
                    {
                        // No reader connected and no cached info shown yet: a VP3300DeviceInfo in
                        // SantaKruz_Version loads the cached info and sets DisplayingCachedInfo;
                        // otherwise the status stays Offline.
                        if (deviceConnected == false && this.ShowedCachedInfo == false)
                        {
                            var sk = this.SantaKruz_Version;
                            // dF1 is only logged. It is true when DebugOn is false, or when the
                            // reader is ready for card read and BLE is connected; a null sk makes
                            // it false.
                            var dF1 = (sk?.DebugOn == false || ((sk?.IsReadyForCardRead ?? false) && (this.BLE_Connected)));
                            this.Logger.AddLogMessage($"Try to Show last cached VP3300DeviceInfo when not connected? {dF1} ");
                            this.OrangeDotCStatus = SKBadgeCheckStatus.Offline;
                            var cachedDeviceVersionInfo = SantaKruz_Version;
                            if (cachedDeviceVersionInfo is VP3300DeviceInfo)
                            {
                                SetDeviceInfoStatus2UnknownIfNotConnected(true);
                                GetCachedInfo();
                                this.OrangeDotCStatus = SKBadgeCheckStatus.DisplayingCachedInfo;
                                return;
                            }
                            this.OrangeDotCStatus = SKBadgeCheckStatus.Offline;
                            return;
                        }
                        // Reached when a reader is connected or cached info was already shown;
                        // manual entry then opens through HandleEMVManual.
                        this.OrangeDotCStatus = SKBadgeCheckStatus.Offline;
                        this.OrangeDot_SK_StatusResponse($"VIEW: support.example/status");
                        /* Manual EMV */
                        this.HandleEMVManual();

                        return;
                    }
                }, PopupStatus.DISAPPEARING));

                // The alert is awaited, so the callback finishes only after the user dismisses it.
                await App.Current.MainPage.DisplayAlert(title, $"{transactionTypeAction} consoled", "Ok");
            };
        }
        protected override void OnMSRTransactionProvideDefaultArguments(ref IBaseTransactionArgs bucket)
        {
            this.ProvideDefaultArguments(ref bucket);
            // commandType is fixed to Sale, so bucket.Amounts is always set to null after the
            // shared defaults.
            var commandType = CommandType.Sale;
            if (commandType == CommandType.Sale)
            {
                bucket.Amounts = null;
            }
        }
        protected override void OnEMVTransactionProvideDefaultArguments(ref IBaseTransactionArgs bucket)
        {
            this.ProvideDefaultArguments(ref bucket);
            // These defaults act on this view model's Amounts and Commands. Enum ToString sets
            // Ignore to the name "PartialAuth".
            Amounts.AmountTax = new LocalizedValue(0m);
            Amounts.AmountTip = new LocalizedValue(0m);
            Amounts.AmountSubtotal = new LocalizedValue(0m);

            Amounts.AmountPartialAuth = 0;
            Commands.Ignore = CommandType.PartialAuth.ToString();
        }
        #endregion

        private void ProvideDefaultArguments(ref IBaseTransactionArgs args)
        {
            Dictionary<String, String> custFields = this.CustFields;
            // The indexer adds the "customerCode" key if it is absent, or overwrites its value.
            custFields[nameof(ReferenceStrings.customerCode)] = null;
            Amounts.AmountAuth = 0;
        }
        #region Localization System
        private void ConfigureLocalization()
        {
        }
        private void ConfigureUserSettings()
        {
        }

        private void ConfigureDictionaries()
        {
        }
        #endregion localization system
    }
    #endregion view models

    public partial class SDKPageControlTemplate : ControlTemplate
    {
        public const string ToolbarName = "myToolbar";

        public SDKPageControlTemplate()
        {
            InitializeComponent();
        }
    }
}
