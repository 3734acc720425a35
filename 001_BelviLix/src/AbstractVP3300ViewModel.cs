/*
 * Connects a card-reader screen to a VP3300 reader manager. The constructor claims the
 * single-instance flag on BelviLixApp, resolves its services from App.Container and subscribes to
 * reader events; OnManagedDispose detaches them and releases the flag, so construction and
 * disposal must alternate. Reader status messages are filtered and turned into CardReaderMessage
 * text on the main thread. Swiped (MSR) and EMV card data are packed into transaction argument
 * objects and routed to create or void calls on BelviLixService, chosen by the command from
 * CheckCommandFromIcon and the concrete screen type. Derived classes shape the flow through the
 * abstract and virtual hooks at the top, and the nav bar's right icon and text follow the reader's
 * connection state.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Domain.Args;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Device = Xamarin.Essentials.DeviceInfo;

using static BelviLix.Constants;
using System.Runtime.CompilerServices;
using static BelviLix.Common.LoggerHelper;
using Autofac;
using System.ComponentModel;

namespace BelviLix
{
    public abstract partial class AbstractVP3300ViewModel : AbstractNewTransactionViewModel
    {
        /// <summary>
        /// Set once in the constructor from App.Container. Every reader event subscription and
        /// unsubscription in this class goes through this instance, and IsConnected reads its
        /// connection state.
        /// </summary>
        protected readonly IVP3300Manager CardReaderManager;
        /// <summary>
        /// Resolved from App.Container in the constructor and left to derived classes.
        /// </summary>
        protected readonly ITransactionService TransactionService;
        private readonly IVP3300LibTypeProvider VP3300LibTypeProvider;
        private readonly AbstractCardReadingViewModel4 _cardReadingViewModel;
        /// <summary>
        /// Backing value for CardReaderMessage. The setter compares against it at call time, but
        /// off the main thread the write to it is deferred.
        /// </summary>
        private string _cardReaderMessage;
        /// <summary>
        /// Backing value for CardReaderMessageLoaderVisible. The TryShow and TryHide helpers read
        /// it directly so they skip a toggle that would change nothing.
        /// </summary>
        private bool _cardReaderMessageLoaderVisible;
        /// <summary>
        /// Created lazily by StartCardTransactionFlowCommand and then reused, so bindings always
        /// receive the same Command object.
        /// </summary>
        private Command _startCardTransactionFlowCommand;
        private Command _openManualFormCommand;
        /// <summary>
        /// Cleared by BeforeStopTransaction before any stop request is sent to the reader manager.
        /// </summary>
        protected string IsScanning_NavBarText;

        /// <summary>
        /// Supplies the text shown for the TransactionCancelled status. The default returns the
        /// enum's own display string, and overrides can replace it per screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string CardReaderManager_OnTransactionCancelled_DisplayMessage() => Default_CardReaderManager_OnTransactionCancelled_DisplayMessage;
        /// <summary>
        /// Executed by StartCardTransactionFlowCommand. The default delegates to
        /// Default_StartTransactionFlowAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Task StartTransactionFlowAsync() => Default_StartTransactionFlowAsync();
        /// <summary>
        /// Executed synchronously by OpenManualFormCommand. Each concrete screen decides what
        /// opening the manual form does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract void HandleOpenManualForm();
        /// <summary>
        /// The default returns Default_TransactionTimeoutSeconds, and overrides can supply a
        /// per-screen value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual int ComputeTransactionTimeout() => Default_TransactionTimeoutSeconds;
        /// <summary>
        /// Called from OnAppearing after the base OnAppearing has finished, so a derived screen
        /// sets its message on top of whatever the base logic left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract void OnAppearing_Message();
        /// <summary>
        /// The bucket is passed by ref, so an override may replace the whole argument object rather
        /// than only set its properties. The default leaves it untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnMSRTransactionProvideDefaultArguments(ref IBaseTransactionArgs bucket) { }
        /// <summary>
        /// Same contract as the MSR hook, for chip transactions; the default does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnEMVTransactionProvideDefaultArguments(ref IBaseTransactionArgs bucket) { }

        #region Virtual Methods

        /// <summary>
        /// Attached to CardReaderManager.OnConnecting by CardReaderManagerSubscription. The default
        /// ignores the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Virtual_CardReaderManager_OnConnecting() { }
        /// <summary>
        /// Attached to OnDeviceAttachDettach. The default ignores the device name it receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Virtual_CardReaderManager_OnDeviceAttachDettach(string deviceNameIfNullThenStopped) { }
        /// <summary>
        /// Attached to OnMessage. It is async void and schedules its UI work through
        /// RunOnCorrectThread, so the event raiser neither waits for that work nor sees exceptions
        /// thrown inside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual async void Virtual_CardReaderManager_OnMessage(VP3300ManagerMessage message) {
            #region Exclude statuses

            // Waiting, Transmitting and Receiving return before anything is scheduled, so for
            // these three statuses the current message is neither cleared nor replaced.
            if (message == VP3300ManagerMessage.Waiting) {
                return;
            }
            if (message == VP3300ManagerMessage.Transmitting) {
                return;
            }
            if (message == VP3300ManagerMessage.Receiving) {
                return;
            }

            #endregion

            // The update is marshalled to the main thread because it raises property changes that
            // the UI is bound to.
            RunOnCorrectThread(async () => {
                // When the first navigation entry is a DefaultCardReadingViewModel4, the message
                // waits until its ScanningControl reports that scanning is finished. The text
                // therefore does not change while that screen is still scanning.
                if (CardReadingViewModel is DefaultCardReadingViewModel4 cardReadingViewModel4) {
                    await cardReadingViewModel4.ScanningControl.WaitForScanningFinishedAsync();
                }

                // Clears the message before the switch runs, so any status not matched below ends
                // with empty text.
                NavBar_Update();

                #region Update CardReaderMessage

                // Each matched status is shown through VP3300ManagerMessage_To_String, with two
                // exceptions: TransactionCancelled takes its text from the overridable hook, and
                // Scanning sets empty text.
                switch (message.message) {
                    case VP3300ManagerMessage.TransactionCancelled:
                        ConstructCardReaderMessage(CardReaderManager_OnTransactionCancelled_DisplayMessage());
                        break;

                    case VP3300ManagerMessage.PermissionsForeverDenied:
                        ConstructCardReaderMessage(VP3300ManagerMessage.PermissionsForeverDenied.VP3300ManagerMessage_To_String());
                        break;
                    case VP3300ManagerMessage.SearchBluetoothTapTimeout:
                        ConstructCardReaderMessage(VP3300ManagerMessage.SearchBluetoothTapTimeout.VP3300ManagerMessage_To_String());
                        break;
                    case VP3300ManagerMessage.MustNearDevice:
                        ConstructCardReaderMessage(VP3300ManagerMessage.MustNearDevice.VP3300ManagerMessage_To_String());
                        break;

                    case VP3300ManagerMessage.Scanning:
                        this.ConstructCardReaderMessageEmpty();
                        break;
                    case VP3300ManagerMessage.SwipeCard:
                        ConstructCardReaderMessage(VP3300ManagerMessage.SwipeCard.VP3300ManagerMessage_To_String());
                        break;
                    case VP3300ManagerMessage.TimeOut:
                        ConstructCardReaderMessage(VP3300ManagerMessage.TimeOut.VP3300ManagerMessage_To_String());
                        break;
                    case VP3300ManagerMessage.Done:
                        ConstructCardReaderMessage(VP3300ManagerMessage.Done.VP3300ManagerMessage_To_String());
                        break;
                }

                #endregion
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete]
        private void CardReaderManager_OnConnected() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Base_CardReaderManager_OnTransactionStart() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Base_CardReaderManager_OnPermissionsForeverDenied() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Base_CardReaderManager_OnTransactionCancelled() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Base_CardReaderManager_OnDisconnected() { }
        /// <summary>
        /// Called at the end of every CardReaderManagerSubscription, with the same flag and after
        /// the three handlers have been attached or detached. An override can add or remove its own
        /// subscriptions in step with them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CardReaderManagerSubscriptionAfterAsync(bool subscribe) { }
        /// <summary>
        /// The constructor calls this with true and OnManagedDispose calls it with false, so attach
        /// and detach stay paired for the three overridable handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CardReaderManagerSubscription(bool subscribe)
        {
            if (subscribe == true)
            {
                CardReaderManager.OnConnecting += Virtual_CardReaderManager_OnConnecting;
                CardReaderManager.OnDeviceAttachDettach += Virtual_CardReaderManager_OnDeviceAttachDettach;
                CardReaderManager.OnMessage += Virtual_CardReaderManager_OnMessage;
            }
            else
            {
                CardReaderManager.OnConnecting -= Virtual_CardReaderManager_OnConnecting;
                CardReaderManager.OnDeviceAttachDettach -= Virtual_CardReaderManager_OnDeviceAttachDettach;
                CardReaderManager.OnMessage -= Virtual_CardReaderManager_OnMessage;
            }

            // The hook runs after the base handlers change in both directions, so an override
            // always sees the base subscriptions already in their new state.
            CardReaderManagerSubscriptionAfterAsync(subscribe);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Utility_CardReaderManager_OnCardInserted()
        {
            // -- do nothing
        }

        /// <summary>
        /// Handles swiped card data. It builds MsrTransactionArgs from the card, then picks a
        /// service call from the selected command and the concrete screen type. The work goes
        /// through RunOnCorrectThread, so when the event arrives off the main thread, this method
        /// returns before any transaction is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Utility_CardReaderManager_OnMsrData(MsrCardReaderEventArgs e)
        {
            // For new transactions the service call is not made directly. It is wrapped in an
            // action passed to TransactionProcessedPopup.ActionButtonArgs, and the popup is shown;
            // inside that action the nav bar icon is hidden and FireTransactionBase runs under
            // NavBarIsBusy.
            async Task FireTransactionNew<T, TArgs>(TArgs args, Func<TArgs, IMsrTransactionArgs, Task<ServiceResult<T>>> serviceMethodToExecute, IMsrTransactionArgs msrArgs, Func<T, Amount> amountProducer, CommandType commandType) where T : Transaction where TArgs : IBaseTransactionArgs
            {
                await TransactionProcessedPopup.ActionButtonArgs(async () => {
                    BelviLixApp.NavBarHideIcon = true; NavBarIsBusy(async () => {
                        await FireTransactionBase(args, async () => {
                            return await serviceMethodToExecute.Invoke(args, msrArgs);
                        }, amountProducer, commandType);
                    });
                }).Show();
            }
            // The void path calls FireTransactionBase at once, without showing the popup or
            // marking the nav bar busy.
            async Task FireTransactionVoid<T, TArgs>(TArgs args, Func<TArgs, IMsrTransactionArgs, Task<ServiceResult<T>>> serviceMethodToExecute, IMsrTransactionArgs msrArgs, Func<T, Amount> amountProducer, CommandType commandType) where T : Transaction where TArgs : IBaseTransactionArgs
            {
                await FireTransactionBase(args, async () => {
                    return await serviceMethodToExecute.Invoke(args, msrArgs);
                }, amountProducer, commandType);
            }
            
            // Handler is async void. An exception thrown after its first await, including the
            // ArgumentOutOfRangeException below, does not return to whoever scheduled it.
            async void Handler()
            {
                // MSR lookups are keyed on CardTrackData. Together with the screen type, the
                // result decides whether anything is sent at all.
                var transactionIsExists = await TransactionIsExistsAsync(e.MsrCard.CardTrackData);

                // EncryptionType is fixed to None, and the card's encrypted track fields are
                // copied unchanged into Track1Data and Track2Data.
                var msrArgs = new MsrTransactionArgs()
                {
                    EncryptionType = EncryptionType.None,
                    Track1Data = e.MsrCard.Track1EncryptedData,
                    Track2Data = e.MsrCard.Track2EncryptedData,
                    MagnePrint = e.MsrCard.MagnePrint,
                    MagnePrintStatus = e.MsrCard.MagnePrintStatus,
                    ExtendedCardMake = e.MsrCard.ExtendedCardMake,
                    Ktb = e.MsrCard.Ktb,
                };

                // CheckCommandFromIcon is passed Sale. A result other than Sale, Authorize or
                // Refund reaches the default branch and throws.
                switch (CheckCommandFromIcon(CommandType.Sale))
                {
                    case CommandType.Sale:
                        {
                            var args = new SaleFormArgs();

                            // Example: on a SaleVoidView with transactionIsExists false, the
                            // view's reference number is copied and VoidSaleAsync is called. On
                            // any other screen a sale is created only when transactionIsExists is
                            // true. The two remaining combinations send nothing.
                            if (this.GetType() != typeof(SaleVoidView))
                            {
                                if (transactionIsExists == true)
                                {
                                    await FireTransactionNew(args
                                      , BelviLixService.CreateSaleAsync, msrArgs
                                      , t => t.Amount.Authorize, CommandType.Sale);
                                }
                            }
                            else
                            {
                                // The as-cast cannot yield null here, because this branch runs
                                // only when the exact runtime type is SaleVoidView.
                                args.ReferenceNumber = (this as SaleVoidView).ReferenceNumber;
                                if (transactionIsExists == false)
                                {
                                    await FireTransactionVoid(args
                                        , BelviLixService.VoidSaleAsync, msrArgs
                                        , t => t.Amount.Authorize, CommandType.Sale);
                                }
                            }
                            break;
                        }
                    // The same four-way choice as Sale, keyed on AuthorizationVoidView and calling
                    // CreateAuthorizeAsync or VoidAuthorizeAsync.
                    case CommandType.Authorize:
                        {
                            var args = new AuthorizeFormArgs();

                            if (this.GetType() != typeof(AuthorizationVoidView))
                            {
                                if (transactionIsExists == true)
                                {
                                    await FireTransactionNew(args
                                       , BelviLixService.CreateAuthorizeAsync, msrArgs
                                       , t => t.Amount.Authorize, CommandType.Authorize);
                                }
                            }
                            else
                            {
                                args.ReferenceNumber = (this as AuthorizationVoidView).ReferenceNumber;
                                if (transactionIsExists == false)
                                {
                                    await FireTransactionVoid(args
                                        , BelviLixService.VoidAuthorizeAsync, msrArgs
                                        , t => t.Amount.Authorize, CommandType.Authorize);
                                }
                            }
                            break;
                        }
                    // On CreditView a refund goes through the void path, with no popup, and still
                    // calls CreateRefundAsync. RefundFormArgs receives no reference number in
                    // either branch.
                    case CommandType.Refund:
                        {
                            var args = new RefundFormArgs();

                            if ((this.GetType() != typeof(CreditView)))
                            {
                                if (transactionIsExists == true)
                                {
                                    await FireTransactionNew(args
                                      , BelviLixService.CreateRefundAsync, msrArgs
                                      , t => t.Amount.Authorize, CommandType.Refund);
                                }
                            }
                            else
                            {
                                if (transactionIsExists == false)
                                {
                                    await FireTransactionVoid(args
                                        , BelviLixService.CreateRefundAsync, msrArgs
                                        , t => t.Amount.Authorize, CommandType.Refund);
                                }
                            }
                            break;
                        }
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Runs Handler inline when already on the main thread; otherwise it is queued there.
            RunOnCorrectThread(Handler);
        }

        /// <summary>
        /// Mirrors the MSR handler for chip data. When the last read type was MSR, it hands the
        /// event's MsrCard to the MSR handler instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Utility_CardReaderManager_OnEmvData(EmvCardReaderEventArgs e)
        {
            async Task FireTransactionNew<T, TArgs>(TArgs args, Func<TArgs, IEmvTransactionArgs, Task<ServiceResult<T>>> serviceMethodToExecute, IEmvTransactionArgs emvArgs, Func<T, Amount> amountProducer, CommandType commandType) where T : Transaction where TArgs : IBaseTransactionArgs
            {
                await TransactionProcessedPopup.ActionButtonArgs(async () => {
                    BelviLixApp.NavBarHideIcon = true; NavBarIsBusy(async () => {
                        await FireTransactionBase(args, async () => {
                            return await serviceMethodToExecute.Invoke(args, emvArgs);
                        }, amountProducer, commandType);
                    });
                }).Show();
            }
            async Task FireTransactionVoid<T, TArgs>(TArgs args, Func<TArgs, IEmvTransactionArgs, Task<ServiceResult<T>>> serviceMethodToExecute, IEmvTransactionArgs emvArgs, Func<T, Amount> amountProducer, CommandType commandType) where T : Transaction where TArgs : IBaseTransactionArgs
            {
                await FireTransactionBase(args, async () => {
                    return await serviceMethodToExecute.Invoke(args, emvArgs);
                }, amountProducer, commandType);
            }

            async void Handler()
            {
                // InternalLastEmvCardReadType is read when Handler runs on the main thread, which
                // may be later than when the event arrived.
                if (InternalLastEmvCardReadType == EmvCardReadType.MSR)
                {
                    // The rerouted call schedules its own Handler through RunOnCorrectThread.
                    // Because this already runs on the main thread, that Handler starts inline.
                    Utility_CardReaderManager_OnMsrData(new MsrCardReaderEventArgs(e.MsrCard));
                    return;
                }

                // EMV lookups are keyed on EmvSredData, the same value that is sent below as
                // SecuredData.
                var transactionIsExists = await TransactionIsExistsAsync(e.EmvCard.EmvSredData);

                // Unlike the MSR arguments, no EncryptionType is set here. The remaining fields
                // are copied from the EMV card one to one.
                var emvArgs = new EmvTransactionArgs()
                {
                    EncryptedBlock = e.EmvCard.EmvEncryptedBlock,
                    SecuredData = e.EmvCard.EmvSredData,
                    MagnePrint = e.EmvCard.MagnePrint,
                    MagnePrintStatus = e.EmvCard.MagnePrintStatus,
                    ExtendedCardMake = e.EmvCard.ExtendedCardMake,
                    GroupId = e.EmvCard.GroupId,
                    SessionId = e.EmvCard.SessionId,
                    SequenceNumber = e.EmvCard.SequenceNumber,
                    Ktb = e.EmvCard.Ktb,
                    Signature = e.EmvCard.Signature,
                    SoftwareConfigurationVersion = e.EmvCard.SoftwareConfigurationVersion,
                };

                // Dispatch is identical to the MSR handler: same command selection, same
                // screen-type checks and same service methods, with EMV arguments passed instead.
                switch (CheckCommandFromIcon(CommandType.Sale))
                {
                    case CommandType.Sale:
                        {
                            var args = new SaleFormArgs();

                            if (this.GetType() != typeof(SaleVoidView))
                            {
                                if (transactionIsExists == true)
                                {
                                    await FireTransactionNew(args
                                      , BelviLixService.CreateSaleAsync, emvArgs
                                      , t => t.Amount.Authorize, CommandType.Sale);
                                }
                            }
                            else
                            {
                                // Safe to cast for the same reason as in the MSR handler: this
                                // branch requires the exact SaleVoidView type.
                                args.ReferenceNumber = (this as SaleVoidView).ReferenceNumber;
                                if (transactionIsExists == false)
                                {
                                    await FireTransactionVoid(args
                                        , BelviLixService.VoidSaleAsync, emvArgs
                                        , t => t.Amount.Authorize, CommandType.Sale);
                                }
                            }
                            break;
                        }
                    case CommandType.Authorize:
                        {
                            var args = new AuthorizeFormArgs();

                            if (this.GetType() != typeof(AuthorizationVoidView))
                            {
                                if (transactionIsExists == true)
                                {
                                    await FireTransactionNew(args
                                       , BelviLixService.CreateAuthorizeAsync, emvArgs
                                       , t => t.Amount.Authorize, CommandType.Authorize);
                                }
                            }
                            else
                            {
                                // This branch runs only when the exact type is
                                // AuthorizationVoidView, so the cast yields an instance.
                                args.ReferenceNumber = (this as AuthorizationVoidView).ReferenceNumber;
                                if (transactionIsExists == false)
                                {
                                    await FireTransactionVoid(args
                                        , BelviLixService.VoidAuthorizeAsync, emvArgs
                                        , t => t.Amount.Authorize, CommandType.Authorize);
                                }
                            }
                            break;
                        }
                    case CommandType.Refund:
                        {
                            var args = new RefundFormArgs();

                            if ((this.GetType() != typeof(CreditView)))
                            {
                                if (transactionIsExists == true)
                                {
                                    await FireTransactionNew(args
                                      , BelviLixService.CreateRefundAsync, emvArgs
                                      , t => t.Amount.Authorize, CommandType.Refund);
                                }
                            }
                            else
                            {
                                if (transactionIsExists == false)
                                {
                                    await FireTransactionVoid(args
                                        , BelviLixService.CreateRefundAsync, emvArgs
                                        , t => t.Amount.Authorize, CommandType.Refund);
                                }
                            }
                            break;
                        }
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // As in the MSR handler, the work runs inline on the main thread or is queued there.
            RunOnCorrectThread(Handler);
        }

        #endregion

        /// <summary>
        /// Only one instance may exist while BelviLix.Instance is true. A second construction
        /// throws until something sets the flag back to false.
        /// </summary>
        public AbstractVP3300ViewModel()
        {
            #region initialization

            // CONSTRUCTOR GUARD VALIDATING instance must be set to false.
            if (BelviLixApp.Instance == true)
            {
                throw new InvalidOperationException("Instance already `BelviLix.Instance == true`. `BelviLix.Instance == false` before is mandatory.");
            }
            // The flag is set before any resolution or subscription. If a later step throws, it
            // stays true and the next construction throws too, until something resets it.
            BelviLixApp.Instance = true;

            // Each service is resolved from the Autofac container in App.Container. The reader
            // manager must resolve before the subscriptions below use it.
            CardReaderManager = App.Container.Resolve<IVP3300Manager>();
            TransactionService = App.Container.Resolve<ITransactionService>();
            VP3300LibTypeProvider = App.Container.Resolve<IVP3300LibTypeProvider>();

            #endregion

            #region Base subscribe event

            // Runs inside the base constructor, so an override of
            // CardReaderManagerSubscriptionAfterAsync executes before any derived constructor
            // body.
            CardReaderManagerSubscription(true);

            #endregion

            #region !!! Utility_CardReaderManager subscribe event !!! (does not virtual)

            // These three handlers are private and not virtual. OnManagedDispose detaches them by
            // the same method groups, because CardReaderManagerSubscription does not cover them.
            CardReaderManager.OnCardInserted += Utility_CardReaderManager_OnCardInserted;
            CardReaderManager.OnMsrData += Utility_CardReaderManager_OnMsrData;
            CardReaderManager.OnEmvData += Utility_CardReaderManager_OnEmvData;

            #endregion

            #region initialization bind

            // All three amount sources write the same BelviLix.Amount, so the last one to change
            // wins.
            ChargeAmountModel.AmountNumericChanged += ChargeAmountModel_AmountNumericChanged;
            AuthorizationModel.AmountNumericChanged += ChargeAmountModel_AmountNumericChanged;
            Commands.AmountNumericChanged += ChargeAmountModel_AmountNumericChanged;

            // When OnSplashUIArguments is raised, InternalSplashUIArguments fills the bucket's
            // TransactionItems.
            OnSplashUIArguments += InternalSplashUIArguments;

            #endregion
        }

        /// <summary>
        /// Default text for the cancelled status;
        /// CardReaderManager_OnTransactionCancelled_DisplayMessage returns it unless overridden.
        /// </summary>
        protected string Default_CardReaderManager_OnTransactionCancelled_DisplayMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => VP3300ManagerMessage.TransactionCancelled.VP3300ManagerMessage_To_String();
        }

        /// <summary>
        /// Saved is true whenever SaveSignatureSwitch is on; otherwise it copies SaveSignature.
        /// Example: switch off and SaveSignature false gives false, while switch on gives true
        /// regardless.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InternalOnMSRTransactionProvideDefaultArguments(ref IBaseTransactionArgs bucket)
        {
            bucket.Saved = SaveSignatureSwitch ? true : SaveSignature;
        }

        /// <summary>
        /// Same rule as the MSR variant, applied to chip transaction arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InternalOnEMVTransactionProvideDefaultArguments(ref IBaseTransactionArgs bucket)
        {
            bucket.Saved = SaveSignatureSwitch ? true : SaveSignature;
        }

        /// <summary>
        /// Assigns a new one-element array, replacing any items already on the bucket rather than
        /// appending to them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InternalSplashUIArguments(ref IBaseTransactionArgs bucket)
        {
            bucket.TransactionItems = new TransactionItem[] { new TransactionItem() { Description = "Initial", ExtData = "StartCard" } };
        }

        protected virtual bool Ctor_ValidateFormVisibilityArgument => true;
        protected virtual bool Ctor_ValidateCreateArgsArgument => true;

        #region CardReader Message

        /// <summary>
        /// Reads the first entry of NavigationStack. The result is null when that entry is not an
        /// AbstractCardReadingViewModel4.
        /// </summary>
        private AbstractCardReadingViewModel4 CardReadingViewModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => NavigationStack[0] as AbstractCardReadingViewModel4;
        }

        private readonly bool
              is_cardreadingvm_completed // indicates that this.navigation contains a `AbstractCardReadingViewModel` that navigate to this view model.
            , is_cardreadingvm_currentdevice_notnull_default
            ;

        /// <summary>
        /// Reverses the constructor's subscriptions and flag before base disposal runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnManagedDispose()
        {
            // The screen is gone: it takes no more cards or reader messages, the next one may be made, and finds its own reader.
            CardReaderManagerSubscription(false);
            // These three must be detached by hand, because CardReaderManagerSubscription(false)
            // only removes the overridable handlers.
            CardReaderManager.OnCardInserted -= Utility_CardReaderManager_OnCardInserted;
            CardReaderManager.OnMsrData -= Utility_CardReaderManager_OnMsrData;
            CardReaderManager.OnEmvData -= Utility_CardReaderManager_OnEmvData;
            BelviLixApp.Instance = false;
            CardReader.FoundPeripheral(null);
            // Base disposal runs last, after this class has released its reader subscriptions and
            // the instance flag.
            base.OnManagedDispose();
        }

        /// <summary>
        /// Ignores the sender and stores the raw double with no rounding or range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChargeAmountModel_AmountNumericChanged(object sender, double newAmount) => BelviLixApp.Amount = newAmount;

        /// <summary>
        /// Changing the selected command clears the reader message. The setter returns early if the
        /// message is already empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSelectedCommandChange() => CardReaderMessage = string.Empty;

        /// <summary>
        /// Fixed at false for every screen built on this class.
        /// </summary>
        public override bool ShowMinus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        #region Current

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderMessage_Changed_TryShowLoader(object sender, PropertyChangedEventArgs e)
        {
            // for the CURRENT moment, it should be, CardReaderMessageLoaderVisible == false;
            // use the if only for guard our assumption.
            if (_cardReaderMessageLoaderVisible == true)
            {
                return;
            }

            // Goes through the property setter, which applies the value and raises PropertyChanged
            // on the main thread.
            CardReaderMessageLoaderVisible = true;
        }

        /// <summary>
        /// Same path as ConstructCardReaderMessage with empty text; both end in
        /// ConstructCardReaderMessage_.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConstructCardReaderMessageEmpty() => this.ConstructCardReaderMessage_(string.Empty);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NavigationExit_TryHideLoader()
        {
            // for the CURRENT moment, it should be true; CardReaderMessageLoaderVisible == true;
            // use the if only for guard our assumption.
            if (_cardReaderMessageLoaderVisible == false)
            {
                return;
            }

            CardReaderMessageLoaderVisible = false;
        }

        #endregion

        /// <summary>
        /// Starts ConstructCardReaderMessageEmpty on a thread-pool thread. Being async void, it
        /// gives callers nothing to await.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async void ShowPopupAsync() => await Task.Run(ConstructCardReaderMessageEmpty);

        /// <summary>
        /// Checks the thread at call time. On the main thread the work finishes before this
        /// returns; otherwise it is queued and this returns at once, so callers must not assume the
        /// work is done.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RunOnCorrectThread(Action work)
        {
            if (Xamarin.Essentials.MainThread.IsMainThread)
            {
                work();
            }
            else
            {
                Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() => work());
            }
        }

        #endregion

        #region FIRE AND FORGET STOP

        /// <summary>
        /// Both stop helpers follow the same order on a thread-pool thread: clear the nav bar text
        /// first, then ask the manager to stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void FireAndForget_BackgroundAsync_StopTransaction() => await Task.Run(async () => { BeforeStopTransaction(); await CardReaderManager.StopTransactionAsync(); });

        /// <summary>
        /// Protected form of the private stop helper. Being async void, exceptions from
        /// StopTransactionAsync do not reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async void FireAndForget_StopTransaction()
        {
            await Task.Run(async () =>
            {
                BeforeStopTransaction();
                await CardReaderManager.StopTransactionAsync();
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeforeStopTransaction()
        {
            // indicate that, the transaction is going to stop.
            // otherwise, the scanning will be displayed in the success view.
            IsScanning_NavBarText = string.Empty;
        }

        #endregion

        #region Overrides

        [MethodImpl(MethodImplOptions.NoInlining)]
        override protected void OnAppearing(bool causedByModalPop)
        {
            base.OnAppearing(causedByModalPop);
            OnAppearing_Message();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDisappearing(bool causedByModalPush)
        {
            base.OnDisappearing(causedByModalPush);
        }

        protected override bool EnablePushPopModalChildProtection => false;

        #endregion

        #region New commands

        /// <summary>
        /// Reads CardReaderManager.IsConnected each time the binding asks for it.
        /// </summary>
        public bool OpenManualFormButtonVisible => IsConnected;

        /// <summary>
        /// Always true, so the amount field stays visible on every reader screen.
        /// </summary>
        public bool ChargeAmountVisible => true;

        #endregion

        #region CardReaderMessage

        /// <summary>
        /// Write-only. The backing field and the PropertyChanged notification are updated together
        /// on the main thread.
        /// </summary>
        public bool CardReaderMessageLoaderVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                RunOnCorrectThread(() => { _cardReaderMessageLoaderVisible = value; OnPropertyChanged(nameof(CardReaderMessageLoaderVisible)); });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConstructCardReaderMessage(string text) => this.ConstructCardReaderMessage_(text);

        /// <summary>
        /// Write-only. The equality check reads the backing field at call time, while off the main
        /// thread the assignment and notification happen later.
        /// </summary>
        public string CardReaderMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_cardReaderMessage == value)
                {
                    return;
                }

                RunOnCorrectThread(() => { _cardReaderMessage = value; OnPropertyChanged(nameof(CardReaderMessage)); });
            }
        }

        #endregion

        #region PASSWORD CLEAR

        /// <summary>
        /// Moves the check to the main thread before deciding whether to hide the loader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReadingViewModel_CurrentDeviceChanged(object sender, PropertyChangedEventArgs e)
        {
            RunOnCorrectThread(() =>
            {
                CardReadingViewModel_CurrentDeviceChanged_TryHideLoader();
            });
        }

        /// <summary>
        /// Hides the loader only if both readonly flags are true and the local helper returns
        /// false. The helper returns false when the first navigation entry is not a
        /// DefaultCardReadingViewModel4 or its CurrentDevice is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReadingViewModel_CurrentDeviceChanged_TryHideLoader()
        {
            // Because this constant is false, the third check below depends only on the helper's
            // result.
            const bool cancel_if_toggle_logic_not_match = false;
            // True only when the first navigation entry is a DefaultCardReadingViewModel4 whose
            // CurrentDevice is null. The null-conditional accesses keep the debug log line from
            // throwing when it is not.
            bool if_currentdevice_in_cardreader_is_null()
            {
                var cardReadingViewModel4 = CardReadingViewModel as DefaultCardReadingViewModel4;
                bool returnValue = cardReadingViewModel4 != null && cardReadingViewModel4.CurrentDevice == null;

                LogAsDebug("public override bool LeftButton_CleanPasswordIsVisible" + System.Environment.NewLine
                    + $"LeftButton_CleanPasswordIsVisible: {returnValue} -> " + System.Environment.NewLine
                    + "cardReadingViewModel4.CurrentDevice == null" + System.Environment.NewLine
                    + $"{cardReadingViewModel4?.CurrentDevice} == null ==> {cardReadingViewModel4?.CurrentDevice == null}"
                    );

                return returnValue;
            }

            if (is_cardreadingvm_completed == false)
            {
                return;
            }

            // we keep using this linear instead of interelative instead for readability.
            if (is_cardreadingvm_currentdevice_notnull_default == false)
            {
                return;
            }

            if (if_currentdevice_in_cardreader_is_null() == true && cancel_if_toggle_logic_not_match == false)
            {
                return;
            }

            NavigationExit_TryHideLoader();
        }

        #endregion

        #region LEFT - not-yet implemented - so far the design doens't have

        /// <summary>
        /// The four left-side members are getter-only auto-properties with no initializer, and the
        /// constructor here assigns none of them, so they stay null.
        /// </summary>
        public override string LeftIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public override EventHandler LeftIconClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public override string LeftText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public override EventHandler LeftTextClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// CloseThisAsync is awaited, so the message is cleared only after closing completes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual async void LeftIconAndText_Click(object sender, EventArgs a)
        {
            await CloseThisAsync();
            ConstructCardReaderMessage(string.Empty);
        }

        #endregion

        #region RIGHT - Card Reader Setting X

        /// <summary>
        /// IsScanning is fixed at false, so the icon depends only on the connection: ICON_CC_BLUE
        /// when connected, ICON_TIMES_GRAY otherwise.
        /// </summary>
        public override string RightIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var deviceIsConnected = IsScanning == false && IsConnected == true;
                return deviceIsConnected ? ICON_CC_BLUE : ICON_TIMES_GRAY;
            }
        }

        private bool IsScanning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }
        private bool IsConnected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CardReaderManager.IsConnected;
        }

        /// <summary>
        /// Closes the screen first. If the reader is connected it then clears the message;
        /// otherwise it opens the Bluetooth settings through the manager. The IsScanning guard
        /// never returns, because that property is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual async void ShowCardReaderConnectPopup(object sender, EventArgs e)
        {
            if (IsScanning == true)
            {
                return;
            }

            await CloseThisAsync();

            if (IsConnected == true)
            {
                NavBar_Update();
            }
            else
            {
                await CardReaderManager.GotoBluetoothSettings();
            }
        }

        /// <summary>
        /// The icon and the text variant both route to ShowCardReaderConnectPopup, so either tap
        /// behaves the same.
        /// </summary>
        public override EventHandler RightIconClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ShowCardReaderConnectPopup;
        }

        #region RightIconWithLeftText - spoof

        public override EventHandler RightIconWithLeftTextClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ShowCardReaderConnectPopup;
        }

        /// <summary>
        /// Evaluated on each read, so the label reflects the manager's connection state at that
        /// moment.
        /// </summary>
        public override string RightIconWithLeftText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (IsConnected == true)
                {
                    return "Connected";
                }

                return "Tap to Connect Device";
            }
        }

        #endregion

        #endregion

        #region StartCardTransactionFlowCommand

        /// <summary>
        /// Created on first read and cached. Each execution awaits the overridable
        /// StartTransactionFlowAsync.
        /// </summary>
        public Command StartCardTransactionFlowCommand => (_startCardTransactionFlowCommand) ?? (_startCardTransactionFlowCommand = new Command(async () => { await StartTransactionFlowAsync(); }));

        #endregion

        #region OpenManualFormCommand

        /// <summary>
        /// Cached like the start command; executes HandleOpenManualForm synchronously with no
        /// await.
        /// </summary>
        public Command OpenManualFormCommand => (_openManualFormCommand) ?? (_openManualFormCommand = new Command(HandleOpenManualForm));

        #endregion

        #region Removing logic scanning navbar message

        /// <summary>
        /// Clears the reader message on the main thread. It is called before each status update in
        /// the message handler and after a tap on the icon while connected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NavBar_Update() => RunOnCorrectThread(() => ConstructCardReaderMessage(string.Empty));

        #endregion

        #region Spoof

        // before close, not before actually close.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeClose_TransactionProcessedPopup_Cleanup()
        {
            base.BeforeClose_TransactionProcessedPopup_Cleanup();
        }

        /// <summary>
        /// An empty override, so nothing runs after the processed popup closes and the base
        /// implementation is not called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void TransactionProcessedPopup_OnAfterClose()
        {
        }

        #endregion
    }
}
