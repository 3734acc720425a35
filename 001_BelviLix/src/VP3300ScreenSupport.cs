using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BelviLix.Common;
using BelviLix.Domain;

namespace BelviLix
{
    /// <summary>
    /// The log of the VP3300 screens (AbstractVP3300ViewModel.Logger): messages, formatted
    /// messages and exceptions go to the app's logger, and to the inner logger a screen listens
    /// with while one is set.
    /// </summary>
    public class CakeLog
    {
        private readonly ILogger logger;

        public CakeLog(ILogger logger) => this.logger = logger;

        /// <summary>
        /// Hears each message while set (a screen shows "preparing" while the reader starts); what it
        /// logs while it hears one is not told to it again.
        /// </summary>
        public ObservableInnerLoggerV5<CakeLogMessage> InnerMessage { get; set; }

        private bool telling;

        public void LogMessageFormat(string message)
        {
            logger.LogMessage(message);
            if (telling)
                return;
            telling = true;
            try { InnerMessage?.OnNext(new CakeLogMessage()); }
            finally { telling = false; }
        }

        public void LogFormat(string format, params object[] args) => LogMessageFormat(args.Length == 0 ? format : format + " " + string.Join(", ", args));

        public void LogException(Exception exception) => logger.LogError(exception);

        public void LogException(string where, Exception exception)
        {
            LogMessageFormat(where);
            logger.LogError(exception);
        }
    }

    /// <summary>A message of the screens' log.</summary>
    public class CakeLogMessage
    {
    }

    /// <summary>
    /// Hands each message it is given on to its listener, until disposed.
    /// </summary>
    public class ObservableInnerLoggerV5<T> : IDisposable
    {
        private Action<T> onMessage;

        public ObservableInnerLoggerV5(Action<T> onMessage) => this.onMessage = onMessage;

        public void OnNext(T message) => onMessage?.Invoke(message);

        public void Dispose() => onMessage = null;
    }

    /// <summary>
    /// The log lines of the fast link's swipe screen, each its own name.
    /// </summary>
    public static class Log
    {
        public static class DeepLinkTrans
        {
            public const string AboutToChangePermission = nameof(AboutToChangePermission);
            public const string AboutToLogTheMessage = nameof(AboutToLogTheMessage);
            public const string AboutToRunOnCorrectThread = nameof(AboutToRunOnCorrectThread);
            public const string AlreadyConnectedButConnectingDifferentDevice = nameof(AlreadyConnectedButConnectingDifferentDevice);
            public const string BaseViewModelDisposeError = nameof(BaseViewModelDisposeError);
            public const string CanOpenManualIsSet = nameof(CanOpenManualIsSet);
            public const string CardReaderDisconnectedeDoingActionThatCouldNavigateAwayFromPageReOpenKickstarter = nameof(CardReaderDisconnectedeDoingActionThatCouldNavigateAwayFromPageReOpenKickstarter);
            public const string ConnectToOtherDeviceCluster = nameof(ConnectToOtherDeviceCluster);
            public const string DecrementingKickstarterTransactionCount = nameof(DecrementingKickstarterTransactionCount);
            public const string DecrementingKickstarterTransactionCountByAmount = nameof(DecrementingKickstarterTransactionCountByAmount);
            public const string DidNotTimeout = nameof(DidNotTimeout);
            public const string DidTimeout = nameof(DidTimeout);
            public const string DisconnectReasonHasBeenSet = nameof(DisconnectReasonHasBeenSet);
            public const string Error357page = nameof(Error357page);
            public const string FromKickstarter_ConnectedToDevice = nameof(FromKickstarter_ConnectedToDevice);
            public const string FromKickstarter_ConnectedToDevice_CheckForReaderFail = nameof(FromKickstarter_ConnectedToDevice_CheckForReaderFail);
            public const string FromKickstarter_ConnectedToDevice_CheckForReaderSuccess = nameof(FromKickstarter_ConnectedToDevice_CheckForReaderSuccess);
            public const string FromKickstarter_ConnectedToDevice_Flow = nameof(FromKickstarter_ConnectedToDevice_Flow);
            public const string HidingLoadingScreenFromFlow = nameof(HidingLoadingScreenFromFlow);
            public const string IgnoringSwipeMessageBecauseDialogIsShown = nameof(IgnoringSwipeMessageBecauseDialogIsShown);
            public const string IgnoringSwipeMessageSwipeScreenIsNotCurrent = nameof(IgnoringSwipeMessageSwipeScreenIsNotCurrent);
            public const string KickstarterCardReadingViewModelModelNotSet = nameof(KickstarterCardReadingViewModelModelNotSet);
            public const string KickstarterMessagesHookUpError = nameof(KickstarterMessagesHookUpError);
            public const string KickstarterPairingMessage = nameof(KickstarterPairingMessage);
            public const string KickstarterStarted = nameof(KickstarterStarted);
            public const string KickstarterSwipeMessage = nameof(KickstarterSwipeMessage);
            public const string KickstarterTransactionsStillInProgress = nameof(KickstarterTransactionsStillInProgress);
            public const string MessageTypeMissMatch_RanOthersPermissionViewModelHideLoading = nameof(MessageTypeMissMatch_RanOthersPermissionViewModelHideLoading);
            public const string OnDisappearing = nameof(OnDisappearing);
            public const string OpenPopupReaderLT = nameof(OpenPopupReaderLT);
            public const string OpenPopupReaderUT = nameof(OpenPopupReaderUT);
            public const string OpenPopupWhileConnected = nameof(OpenPopupWhileConnected);
            public const string OpeningPopup = nameof(OpeningPopup);
            public const string OpeningPopupIsAllowedManualIsAllowed = nameof(OpeningPopupIsAllowedManualIsAllowed);
            public const string PermissionsDeniedFromManualForm = nameof(PermissionsDeniedFromManualForm);
            public const string PermissionsStartedFromManualForm = nameof(PermissionsStartedFromManualForm);
            public const string ProvideEmvMsrArguments = nameof(ProvideEmvMsrArguments);
            public const string ProvidingArgsForTransactionMethod = nameof(ProvidingArgsForTransactionMethod);
            public const string ProvidingArgsForTransactionOptions = nameof(ProvidingArgsForTransactionOptions);
            public const string ReSubscribingCallbacksSDKDisconnectEventFiredAndCurrentPageIsCorrect = nameof(ReSubscribingCallbacksSDKDisconnectEventFiredAndCurrentPageIsCorrect);
            public const string SetKickstarterCounterToZero = nameof(SetKickstarterCounterToZero);
            public const string SettingToDefaultDisconnectReason = nameof(SettingToDefaultDisconnectReason);
            public const string StartingErrorFlow = nameof(StartingErrorFlow);
            public const string StartingTimeout = nameof(StartingTimeout);
            public const string TheKickstarterHasBeenDisposed = nameof(TheKickstarterHasBeenDisposed);
            public const string TheTimeoutHasBeenDisposed = nameof(TheTimeoutHasBeenDisposed);
            public const string TheWatchdogTimerHasBeenStoppedCanOpenManualChanged = nameof(TheWatchdogTimerHasBeenStoppedCanOpenManualChanged);
            public const string Threefold_Check = nameof(Threefold_Check);
            public const string Threefold_FetchingArgs = nameof(Threefold_FetchingArgs);
            public const string Threefold_ListeningModeToggled = nameof(Threefold_ListeningModeToggled);
            public const string Threefold_OnBluetoothDisabled = nameof(Threefold_OnBluetoothDisabled);
            public const string Threefold_OnPairedDeviceFound = nameof(Threefold_OnPairedDeviceFound);
            public const string Threefold_PairingCompleted = nameof(Threefold_PairingCompleted);
            public const string Threefold_Preparing = nameof(Threefold_Preparing);
            public const string Threefold_Start = nameof(Threefold_Start);
            public const string TimeoutAlsoShowingLoadingView = nameof(TimeoutAlsoShowingLoadingView);
            public const string TimeoutNotReachedReturningToLogin = nameof(TimeoutNotReachedReturningToLogin);
            public const string TimeoutSeconds = nameof(TimeoutSeconds);
            public const string TimeoutStarted = nameof(TimeoutStarted);
            public const string TransactionStartToBeginningAndFinish = nameof(TransactionStartToBeginningAndFinish);
            public const string TryingToDecrementHandleCounterButCounterIsZero = nameof(TryingToDecrementHandleCounterButCounterIsZero);
            public const string ViewModelManagedDispose = nameof(ViewModelManagedDispose);
            public const string ViewModelManagedDisposeEnded = nameof(ViewModelManagedDisposeEnded);
        }
    }

    /// <summary>
    /// A text of the swipe screens shown as it is (Value).
    /// </summary>
    public class ScreenText
    {
        public ScreenText(string value) => Value = value;

        public string Value { get; }

        public static implicit operator string(ScreenText text) => text?.Value;
    }

    /// <summary>
    /// The texts of the VP3300 swipe screens (AbstractVP3300ViewModel.AppResources), and the app's
    /// string table for the templated ones.
    /// </summary>
    public class VP3300ScreenTexts
    {
        public System.Resources.ResourceManager ResourceManager => Strings.ResourceManager;

        public string DevicePicker_AutoConnect => "Auto connect";
        public string ErrorMessage_DeepLink_KickstarterTransactionsStillInProgress => "A transaction is still in progress.";
        public ScreenText Message_BluetoothScanStarted_AndAttached => new ScreenText("Searching for the card reader...");
        public string Message_DeepLinkIssue => "The link could not be opened.";
        public string Message_DeepLinkPairingPrompt => "Pairing the card reader...";
        public ScreenText Message_DeepLinkPreparing => new ScreenText("Preparing...");
        public string Message_DeepLink_AwaitingCardScan => "Awaiting card:";
        public string Message_Searching => "Searching...";
        public string Message_ThreefoldCheckForReaderFailure => "The card reader is not ready.";
        public string Message_ThreefoldUnrecognizedTransactionType => "The transaction type is not one the card reader runs.";
        public string Message_Unknown => "Unknown";
        public string Ready_ForPaymentMethod => "Ready: swipe, insert or tap the card";
        public string Title_DeepLinkIssue => "Link";
    }

    /// <summary>
    /// The swipe screens' activity indicator (the app's dialogs); they show no alerts of their own.
    /// </summary>
    public class ScreenDialogService
    {
        public bool HasActivityIndicator { get; private set; }

        public bool HasAlert { get; private set; }

        public void ShowActivityIndicator(string message)
        {
            HasActivityIndicator = true;
            UserDialogs.Instance.ShowLoading(message);
        }

        public void HideActivityIndicator()
        {
            HasActivityIndicator = false;
            UserDialogs.Instance.HideLoading();
        }
    }

    /// <summary>
    /// The end of the screen's permission checks (nothing reads it).
    /// </summary>
    public class ScreenPermissionService
    {
        public Task SetLoadingComplete() => Task.CompletedTask;
    }

    /// <summary>
    /// The phone's position, when known (the app does not ask for it here: none is).
    /// </summary>
    public class ScreenLocation
    {
        public DeviceLocation Current { get; set; }
    }

    public class DeviceLocation
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class ScreenDateTimeProvider
    {
        public string TimeZoneId => TimeZoneInfo.Local.Id;
    }

    /// <summary>
    /// The loading view of the fast link's swipe screen: what it says under its title.
    /// </summary>
    public class LoadingViewDeepLinkFastModel : BaseViewModel
    {
        private string messageDetail;

        public string MessageDetail
        {
            get => messageDetail;
            set => SetProperty(ref messageDetail, value);
        }
    }

    /// <summary>The fields of the link's arguments a screen asks for.</summary>
    public enum DeepLinkArgsTarget
    {
        BaseFields
    }

    /// <summary>The page of the swipe screen a step shows on.</summary>
    public enum UIPage
    {
        Input,
        Loading,
        Error
    }

    /// <summary>How the flow of a transaction stands.</summary>
    public enum UIFlowState
    {
        None,
        TransactionFinishedSuccessfully,
        TransactionFinishedFatalError
    }

    /// <summary>The permission screen a swipe screen's permission view model shows.</summary>
    public enum Permissioning
    {
        None,
        DeepLinkPairing
    }

    /// <summary>
    /// The reader models a swipe screen connects (read through the screen's CardReaderModel).
    /// </summary>
    public class CardReaderModel
    {
        public const DomainEnums.DeviceType VP3300 = DomainEnums.DeviceType.VP3300;
    }

    /// <summary>
    /// The kind of build the app is (App.Settings.BuildType): a test build is any but a release.
    /// </summary>
    public enum BuildType
    {
        Debug,
        Staging,
        Release
    }

    public static class BuildTypeExtensions
    {
        public static bool IsTestBuild(this BuildType buildType) => buildType != BuildType.Release;
    }

    public class AppSettings
    {
        public BuildType BuildType => Environment.IsRelease ? BuildType.Release : Environment.IsStaging ? BuildType.Staging : BuildType.Debug;
    }

    /// <summary>
    /// The state of the screens the app returns to when a link's work is done.
    /// </summary>
    public class ViewModelLocator
    {
        public static ViewModelLocator Instance { get; } = new ViewModelLocator();

        public LoginNavigationState Login { get; } = new LoginNavigationState();
    }

    public class LoginNavigationState
    {
        /// <summary>Set while a screen goes back to the log-in page, so it can tell that return from an arrival.</summary>
        public bool IsLoggingOut { get; set; }
    }

    public static class TaskHelper
    {
        /// <summary>The text without its markup.</summary>
        public static string ToPlainText(string text) => text == null ? null : System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", string.Empty);
    }

    public static partial class ToastHelper
    {
        public static void ShowError_Disconnected_General(ScreenDialogService dialogService)
        {
            dialogService.HideActivityIndicator();
            UserDialogs.Instance.Toast("The card reader was disconnected.");
        }
    }

    public static class ValidatedIcons
    {
        public const string CardReaderHorizontal = Images.CardReader20;
    }

    /// <summary>
    /// What the swipe screens report of a reader's error: the last error kept, and the error's
    /// details logged.
    /// </summary>
    public static class LoggerWebView
    {
        public static string LastError { get; private set; }

        public static void SendCustomerTrack(object data)
        {
            LastError = data?.ToString();
            DIContainer.Instance.Resolve<ILogger>().LogMessage("Card reader error: " + LastError);
        }
    }

    public static class ScreenTextExtensions
    {
        /// <summary>The template with each {NAME} replaced by the value's property of that name.</summary>
        public static string Inject(this string template, object values)
        {
            if (template == null)
                return null;
            foreach (var property in values.GetType().GetProperties())
                template = template.Replace("{" + property.Name + "}", property.GetValue(values)?.ToString());
            return template;
        }

        public static string ToNiceString(this TransactionMethodType method)
        {
            switch (method)
            {
                case TransactionMethodType.TapToPhone: return "Tap to Pay";
                case TransactionMethodType.BluetoothDevice: return "card reader";
                case TransactionMethodType.IPDevice: return "terminal";
                default: return method.ToString();
            }
        }
    }
}
