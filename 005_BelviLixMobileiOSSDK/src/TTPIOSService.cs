/*
 * A service that holds a logger and declares events for an unsupported iOS version or iPhone
 * model, transactions, messages, native messages and progress; this class never raises them.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.iOS.SDK
{
    public sealed class TTPIOSService : ITTPiOSService, IDisposable
    {
        private readonly ILogger Logger;

        public event Action IOSVersionNotSupported;
        public event Action IPhoneModelNotSupported;
        public event Action<TransactionBase> OnTransaction;
        public event Action<TTPIOSMessage> OnMessage;
        public event Action<TTPIOSNativeMessage> OnNativeMessage;
        public event Action<int> OnProgress;

        public TTPIOSService(ILogger logger)
        {
            Logger = logger;
        }

        /// <summary>
        /// CallerMemberName fills in the calling member, so a call from Dispose logs
        /// "TTPIOSService.Dispose: ..."; with no logger, nothing is written.
        /// </summary>
        private void Log(string message, [CallerMemberName] string method = "n/a")
        {
            Logger?.Log($"{nameof(TTPIOSService)}.{method}: {message}");
        }

        /// <summary>
        /// Clears every event so that subscribers are released; the logger is kept.
        /// </summary>
        public void Dispose()
        {
            IOSVersionNotSupported = null;
            IPhoneModelNotSupported = null;
            OnTransaction = null;
            OnMessage = null;
            OnNativeMessage = null;
            OnProgress = null;
        }
    }
}
