/*
 * Builds the SDK's transaction screen and forwards SDK events to outside handlers. The public
 * CreateNewTransactionPageUserInterface checks a command string and maps it to a
 * TransactionProcessType. It then resolves a SaleViewModel with Autofac typed parameters, turns it
 * into a page through PageResolver and wraps that page via ISDKUIRootPageProvider. The view model
 * stays in sdkRootScreenViewModel until OnSDKUserInterfaceClosed disposes it and resets the
 * ViewModelResolver scope, so a close should follow each create. Transaction results and some card
 * reader events go to ISDKTransactionCallback and ISDKCardReaderCallback instances, resolved from
 * DIContainer at each call.
 */
using System;

using Autofac;
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;

using Xamarin.Forms;

namespace BelviLix.ExternalSDK
{
    public class SDKUserInterfaceManager : ISDKTransactionCallback
    {
        #region singleton

        /// <summary>
        /// Set on the first read of Instance by resolving from DIContainer. Later reads return it
        /// without asking the container again.
        /// </summary>
        private static SDKUserInterfaceManager _instance;
        public static SDKUserInterfaceManager Instance
        {
            get
            {
                return _instance ?? (_instance = DIContainer.Instance.Resolve<SDKUserInterfaceManager>());
            }
        }
        #endregion

        #region properties

        private IPageResolver PageResolver { get; }
        private ILogger Logger { get; }
        private ILookupService LookupService { get; }
        private ViewModelResolver ViewModelResolver { get; }

        #endregion properties

        public SDKUserInterfaceManager(IPageResolver pageResolver, ILogger logger, ILookupService lookupService, ViewModelResolver viewModelResolver)
        {
            PageResolver = pageResolver;
            Logger = logger;
            LookupService = lookupService;
            ViewModelResolver = viewModelResolver;
        }

        #region create sdk transaction pages

        /// <summary>
        /// Returns null for None, for CheckSale and for any command type without a case, and logs
        /// the unsupported value. For example, a command that converts to CommandType.CCSale gives
        /// Charge.
        /// </summary>
        private TransactionProcessType? ConvertCommandToProcessType(string xCommand)
        {
            CommandType type = Commands.ConvertToType(xCommand);
            switch (type)
            {
                case CommandType.CCSale:
                    return TransactionProcessType.Charge;
                case CommandType.CCCredit:
                    return TransactionProcessType.Credit;
                case CommandType.CCAuthOnly:
                    return TransactionProcessType.AuthOnly;
                case CommandType.CCCapture:
                    return TransactionProcessType.Capture;
                case CommandType.CCVoid:
                    return TransactionProcessType.Void;
                // CCRefund (a refund of an earlier transaction) maps to Refund, while CCCredit maps to Credit.
                case CommandType.CCRefund:
                    return TransactionProcessType.Refund;
                case CommandType.CCSave:
                    return TransactionProcessType.Save;
                case CommandType.CCPostAuth:
                    return TransactionProcessType.PostAuth;
                case CommandType.GiftRedeem:
                    return TransactionProcessType.GiftRedeem;
                case CommandType.GiftIssue:
                    return TransactionProcessType.GiftIssue;
                case CommandType.GiftBalance:
                    return TransactionProcessType.GiftBalance;
                case CommandType.None:
                case CommandType.CheckSale:
                default:
                    {
                        Logger.LogMessage($"{nameof(ConvertCommandToProcessType)} - unsupported {nameof(CommandType)} value - {type}");
                        return null;
                    }
            }
        }


        public Page CreateNewTransactionPageUserInterface(string xCommand, IBaseTransactionArgs args, NewTransactionFormVisibilityType formVisibilityType)
        {
            if (!SupportedCommands.IsCommandSupportedByExternalSDK(xCommand))
            {
                Logger.LogMessage("SDKUserInterfaceManager - CreateNewTransactionPageUserInterface - unsupported SDK command'" + xCommand + "'");
                return default(Page);
            }
            // Every command accepted by SupportedCommands also needs a case in
            // ConvertCommandToProcessType. Otherwise the null result makes .Value throw
            // InvalidOperationException.
            TransactionProcessType? optCommand = ConvertCommandToProcessType(xCommand);
            return CreateNewTransactionPageUserInterface(optCommand.Value, args, formVisibilityType);
        }

        private Page CreateNewTransactionPageUserInterface(TransactionProcessType command, IBaseTransactionArgs args, NewTransactionFormVisibilityType formVisibilityType)
        {
            Logger.LogMessage($"Resolving view model");

            // Each TypedParameter is matched by type during the resolve below, so a constructor
            // asking for that type receives the given value instead of a container-built one.
            var typedArg_args = new TypedParameter(typeof(IBaseTransactionArgs), args);
            var typedArg_transactionType = new TypedParameter(typeof(TransactionProcessType), command);
            // The view model gets this manager as its ISDKTransactionCallback, so its calls pass
            // through the forwarding OnTransaction methods below.
            var typedArg_callbackReference = new TypedParameter(typeof(ISDKTransactionCallback), this);
            var typedArg_ChargeAmountViewModel = new ChargeAmountViewModel(args.ChargeAmount).ToDIParameter();
            var typedArg_formVisibility = new TypedParameter(formVisibilityType.GetType(), formVisibilityType);
            // The advanced options are built by hand. Shipping and billing share LookupService,
            // and no email or SMS view models are supplied.
            var typedArg_advancedOptionsViewModel =
                new AdvancedOptionsViewModel(optionsViewModel: new TransactionDetailsViewModel(),
                    optionsShippingViewModel: new ShippingViewModel(LookupService),
                    optionsBillingViewModel: new BillingViewModel(LookupService),
                    optionsCustomFieldsViewModel: new CustomFieldsViewModel(),
                    optionsEmailViewModel: null,
                    optionsSMSViewModel: null,
                    args).ToDIParameter();

            // ResetScope runs before each resolve and again in OnSDKUserInterfaceClosed,
            // bracketing the life of one SDK screen.
            ViewModelResolver.ResetScope();
            ViewModelResolver.ResolveStartViewModel(out SaleViewModel viewModel,
                typedArg_args,
                typedArg_transactionType,
                typedArg_callbackReference,
                typedArg_ChargeAmountViewModel,
                typedArg_formVisibility,
                typedArg_advancedOptionsViewModel
                );

            // This overwrites any earlier cached view model without disposing it. Only
            // OnSDKUserInterfaceClosed disposes the cached one.
            sdkRootScreenViewModel = viewModel;

            Logger.LogMessage($"Resolving page");
            var resolvedPage = PageResolver.Resolve(viewModel);

            Logger.LogMessage($"Wrapping page");
            // SDKDisplayAlertProvider shows its alerts on this provider's WrappedPage when the
            // container hands both the same instance.
            var mgr = DIContainer.Instance.Resolve<ISDKUIRootPageProvider>();
            resolvedPage = mgr.Wrap(resolvedPage);

            return resolvedPage;
        }

        #endregion create sdk transaction pages

        /// <summary>
        /// Holds the view model of the SDK screen now shown, or null once the screen has closed.
        /// </summary>
        private BaseViewModel sdkRootScreenViewModel;
        public void OnSDKUserInterfaceClosed()
        {

            Logger.LogMessage($"{nameof(SDKUserInterfaceManager)} - OnSDKUserInterfaceClosed");

            // The null checks let close run twice, or before any create, without failing.
            if (sdkRootScreenViewModel != null)
            {
                Logger.LogMessage($"Disposing the cached view model.");
                sdkRootScreenViewModel.OnManagedDispose();
                sdkRootScreenViewModel = null;
            }

            if (ViewModelResolver != null)
            {
                Logger.LogMessage($"Resetting scope on ViewModelResolver");
                ViewModelResolver.ResetScope();
            }
            else
            {
                Logger.LogMessage($"Could not reset scope on ViewModelResolver - no reference");
            }
        }

        #region close sdk user interface

        public void CloseSDKUserInterface()
        {
            Logger.LogMessage("Attempting to get sdk lifecycle manager...");
            // This only tells the lifecycle to exit. The cached view model and scope are cleared
            // separately by OnSDKUserInterfaceClosed.
            var sdkLifecycle = DIContainer.Instance.Resolve<ISDKLifecycle>();

            Logger.LogMessage("Invoking SDK native 'close' method");
            sdkLifecycle.OnSDKExit();
        }

        #endregion close sdk user interface

        public void OnTransaction(ITransaction t)
        {
            Logger.LogMessage("Delegating OnTransaction to externally provided callback instance");
            // The handler is resolved on every call rather than kept in a field.
            // OnTransactionError below does the same.
            ISDKTransactionCallback instance = DIContainer.Instance.Resolve<ISDKTransactionCallback>();
            instance.OnTransaction(t);
        }

        public void OnTransactionError(string message, Exception ex)
        {
            Logger.LogMessage("Delegating OnTransactionError to externally provided callback instance");
            ISDKTransactionCallback instance = DIContainer.Instance.Resolve<ISDKTransactionCallback>();
            instance.OnTransactionError(message, ex);
        }

        #region card reader events of the SDK's keyed flow

        /// <summary>
        /// Each event below resolves the callback afresh from DIContainer.
        /// </summary>
        private ISDKCardReaderCallback CardReaderCallback => DIContainer.Instance.Resolve<ISDKCardReaderCallback>();

        public void CardReaderManager_OnConnecting() => CardReaderCallback.OnCardReaderConnecting();

        public void CardReaderManager_OnConnected() => CardReaderCallback.OnCardReaderConnected();

        public void CardReaderManager_OnDisconnected() => CardReaderCallback.OnCardReaderDisconnected();

        public void CardReaderManager_OnTransactionStart() => CardReaderCallback.OnCardReaderTransactionStarted();

        public void CardReaderManager_OnTransactionCancelled(Domain.Args.ISDKTransactionArgs args) => CardReaderCallback.OnCardReaderTransactionCancelled();

        /// <summary>
        /// The starting, Bluetooth-ready, message and completed events have no callback counterpart
        /// and are only written to the log.
        /// </summary>
        public void CardReaderManager_OnTransactionStarting() => Logger.LogMessage("Card reader transaction starting");

        public void CardReaderManager_OnBluetoothOnAndReady() => Logger.LogMessage("Card reader Bluetooth on and ready");

        public void CardReaderManager_OnMessage(VP3300ManagerMessage message) => Logger.LogMessage($"Card reader message: {message}");

        public void OnSdkTransactionCompleted() => Logger.LogMessage("Card reader transaction completed");

        #endregion
    }
}
