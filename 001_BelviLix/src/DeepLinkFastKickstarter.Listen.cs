using System;
using System.Threading.Tasks;
using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// The kickstarter's half the fast swipe screen drives: its steps go to the screen's callbacks
    /// (ListenForMessages, which starts the reader's kickstart; the screen's callbacks the kickstart
    /// has no step for stay unheard), the link's arguments for the card read, and the transactions
    /// counted back.
    /// </summary>
    public partial class DeepLinkFastKickstarter
    {
        private KickstartCallbackFast callbacks;
        private int transactionCount;

        public void ListenForMessages(KickstartCallbackFast callbacks)
        {
            this.callbacks = callbacks;
            // The kickstart's scan texts ("Searching card reader: ...", "Connecting (...) reader") are
            // messages to show: the screen's swipe message.
            ToUI_OnKickstarter_ScanStarted = callbacks.OnSwipeMessage;
            ToUI_OnKickstarter_ConnectingToDevice = callbacks.OnAttachConnecting;
            ToUI_OnKickstarter_ConnectedToDevice = callbacks.OnAttachConnected;
            ToUI_OnKickstarterConnectedDevice_StartTransaction = callbacks.OnDettachConnecting;
            ToUI_OnKickstarterDifferentDeviceConnecting = callbacks.OnDifferentDeviceConnecting;
            ToUI_OnKickstarterDifferentDeviceConnected = callbacks.OnDifferentDeviceConnected;
            ToUI_DifferentDevice_DettachDisconnected = callbacks.OnDettachDisconnected;
            ToUI_DifferentDevice_AttachDisconnected = callbacks.OnAttachDisconnected;
            OnSwipeMessage += callbacks.OnSwipeMessage;
            OnPairingErrorMessage += callbacks.OnPairingErrorMessage;
            KickstartVP3300Async();
        }

        public Task RemoveListeners()
        {
            var listening = callbacks;
            callbacks = null;
            if (listening != null)
            {
                OnSwipeMessage -= listening.OnSwipeMessage;
                OnPairingErrorMessage -= listening.OnPairingErrorMessage;
            }
            ToUI_OnKickstarter_ScanStarted = null;
            ToUI_OnKickstarter_ConnectingToDevice = null;
            ToUI_OnKickstarter_ConnectedToDevice = null;
            ToUI_OnKickstarterConnectedDevice_StartTransaction = null;
            ToUI_OnKickstarterDifferentDeviceConnecting = null;
            ToUI_OnKickstarterDifferentDeviceConnected = null;
            ToUI_DifferentDevice_DettachDisconnected = null;
            ToUI_DifferentDevice_AttachDisconnected = null;
            return Task.CompletedTask;
        }

        /// <summary>Starts the reader's kickstart again (it does nothing while one runs or a reader is kept).</summary>
        public Task BeginKickstart()
        {
            KickstartVP3300Async();
            return Task.CompletedTask;
        }

        /// <summary>The screens count back transactions the link started; the last one completes them.</summary>
        public Task DecrementTransactionCount(int byAmount)
        {
            if (transactionCount == 0 || byAmount <= 0)
                return Task.CompletedTask;
            transactionCount = Math.Max(0, transactionCount - byAmount);
            if (transactionCount == 0)
                callbacks?.OnTransactionCompleted?.Invoke();
            return Task.CompletedTask;
        }

        public Task<bool> AllTransactionsCompleted_AlsoCallJustBefore() => Task.FromResult(transactionCount == 0);

        /// <summary>
        /// The screen is done with the kickstarter: its listeners go, and the reader it kept is
        /// forgotten, so the next link kickstarts afresh (the kickstarter itself is the app's).
        /// </summary>
        public async Task DisposeAsync()
        {
            await RemoveListeners();
            CurrentDevice = null;
            PendingKickstartJob = null;
            kickStartBusy = false;
        }

        public IBaseTransactionArgs GetArgs(DeepLinkArgsTarget target) => DeepLinkFastParameters.ToInternalArgs();
    }

    /// <summary>
    /// The fast swipe screen's callbacks for the kickstart's steps: a reader attached (the link's)
    /// or detached (already connected, another one), its scan, connect, readiness, swipes, the
    /// transaction's end, the messages to show, and what went wrong.
    /// </summary>
    public class KickstartCallbackFast
    {
        public Action OnReportModelNumber { get; set; }
        public Action OnReportPermissions { get; set; }
        public Action OnReportScanning { get; set; }
        public Action OnBondStarted { get; set; }
        public Action OnAttachConnecting { get; set; }
        public Action OnDettachConnecting { get; set; }
        public Action<string> OnScanStarted { get; set; }
        public Action OnDifferentDeviceConnecting { get; set; }
        public Action OnAttachConnected { get; set; }
        public Action OnDettachConnected { get; set; }
        public Action OnDifferentDeviceConnected { get; set; }
        public Action OnAttachReady { get; set; }
        public Action OnDettachDisconnected { get; set; }
        public Action OnAttachDisconnected { get; set; }
        public Action OnAttachCompletedSwipe { get; set; }
        public Action OnDettachCompletedSwipe { get; set; }
        public Action OnTransactionCompleted { get; set; }
        public Action<string> OnSwipeMessage { get; set; }
        public Action<string> OnPairingErrorMessage { get; set; }
        public Action OnAttachValidOutcomeAmountException { get; set; }
        public Action OnDettachValidOutcomeAmountException { get; set; }
        public Action OnAttachCrash { get; set; }
        public Action OnDettachCrash { get; set; }
    }
}
