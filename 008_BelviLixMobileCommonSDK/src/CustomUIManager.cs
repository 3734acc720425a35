/*
 * Wraps an IDTech reader manager behind ICustomUIManager and forwards start, cancel and disconnect
 * requests to it, logging each step behind an overridable tag. The flag startTransactionSubscribed
 * lets StartTransaction ask the reader to start only once. DisconnectFromCurrentDevice,
 * CancelTransaction and the MSR and EMV data handlers clear that flag, which lets the next
 * StartTransaction through. The Bluetooth and USB subclasses override the log tag and the
 * SubscribeVP3300Manager hook.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Domain;
using System;
using System.Runtime.CompilerServices;
using static System.Net.Mime.MediaTypeNames;

namespace BelviLix.Mobile.Common.SDK
{
    public class CustomUIManager : ICustomUIManager
    {
        /// <summary>
        /// Overwritten by every StartTransaction call, even when the flag below keeps the reader
        /// call from being repeated.
        /// </summary>
        private ISDKTransactionArgs currentTransactionArgs;
        /// <summary>
        /// Set to true when StartTransaction forwards to the reader, and stays true until a reset.
        /// While it is true, further StartTransaction calls only store their arguments.
        /// </summary>
        private bool startTransactionSubscribed;

        private readonly IIDTechManager VP3300Manager;
        private readonly IVP3300LibTypeProvider VP3300_LibTypeProvider;
        private readonly ILogger Logger;
        private readonly ITransactionService TransactionService;
        private readonly ISDKTransactionCallback SdkTransactionCallback;
        private readonly ISDKCardReaderCallback SdkCardReaderCallback;

        /// <summary>
        /// Prefix for every Log line; CustomUIManagerBLE replaces it with its own tag.
        /// </summary>
        protected virtual string LogCustomTag { get => $"SDK->";  }

        /// <summary>
        /// Writes at information level with the tag in front; for example, Log("CancelTransaction")
        /// in this class logs "SDK-&gt;CancelTransaction".
        /// </summary>
        protected void Log(string message, [CallerMemberName] string methodName = null)
        {
            Logger.LogInformation($"{LogCustomTag}{message}");
        }

        public CustomUIManager(IIDTechManager vp3300Manager, IVP3300LibTypeProvider vp3300LibTypeProvider, ILogger logger, ITransactionService transactionService, ISDKTransactionCallback sdkTransactionCallback, ISDKCardReaderCallback sdkCardReaderCallback)
        {
            VP3300Manager = vp3300Manager;
            VP3300_LibTypeProvider = vp3300LibTypeProvider;
            Logger = logger;
            TransactionService = transactionService;
            SdkTransactionCallback = sdkTransactionCallback;
            SdkCardReaderCallback = sdkCardReaderCallback;
            // The ?. lets this line run for a null manager, and the type then renders as empty
            // text.
            Log($"ctor manager = {vp3300Manager?.GetType()}");
        }

        protected virtual void SubscribeVP3300Manager(bool subscribe)
        {
        }

        /// <summary>
        /// Disconnecting afterwards also clears the start flag, so a later StartTransaction reaches
        /// the reader again.
        /// </summary>
        private void CardReaderManager_OnDisconnected()
        {
            Log($"CardReaderManager_OnDisconnected");

            InvokeSDKCallbackWithMessage(IDTechManagerMessage.ConnectedTimeoutMessage);

            DisconnectFromCurrentDevice();
        }

        private void CardReaderManager_OnConnected()
        {
            Log($"CardReaderManager_OnConnected");
            InvokeSDKCallbackWithMessage(IDTechManagerMessage.ConnectedTimeoutMessage);
        }

        private void CardReaderManager_OnConnecting()
        {
            Log($"CardReaderManager_OnConnecting");
            InvokeSDKCallbackWithMessage(IDTechManagerMessage.ConnectedTimeoutMessage);
        }

        private void Android_CardReaderManager_OnCardInserted()
        {
            Log($"CardReaderManager_OnCardInserted");
            InvokeSDKCallbackWithMessage(IDTechManagerMessage.ConnectedTimeoutMessage);
        }

        private void CardReaderManager_OnTransactionCancelled()
        {
            Log($"CardReaderManager_OnTransactionCancelled");
            InvokeSDKCallbackWithMessage(IDTechManagerMessage.ConnectedTimeoutMessage);
            DisconnectFromCurrentDevice();
        }

        private void CardReaderManager_OnTransactionStart()
        {
            Log($"CardReaderManager_OnTransactionStart");
            InvokeSDKCallbackWithMessage(IDTechManagerMessage.ConnectedTimeoutMessage);
        }

        private void CardReaderManager_OnTransactionStarting()
        {
            Log($"CardReaderManager_OnTransactionStarting");
            InvokeSDKCallbackWithMessage(IDTechManagerMessage.ConnectedTimeoutMessage);
        }

        private void InvokeSDKCallbackWithMessage(IDTechManagerMessage msg)
        {
            Log($"InvokeSDKCallbackWithMessage");
        }

        /// <summary>
        /// Callers cannot await this async void method. The flag is cleared before the await, so a
        /// StartTransaction issued during the disconnect is forwarded to the reader.
        /// </summary>
        public async void DisconnectFromCurrentDevice()
        {
            Log($"DisconnectFromCurrentDevice IN");
            startTransactionSubscribed = false;
            await VP3300Manager.DisconnectFromCurrentDevice(true);
            Log($"DisconnectFromCurrentDevice OUT");
        }

        /// <summary>
        /// Example: a call with amount 5 forwards to the reader and sets the flag. A second call
        /// with amount 7 before any reset only replaces currentTransactionArgs, so the reader keeps
        /// the amount-5 request. args is dereferenced only on the forwarding path.
        /// </summary>
        public void StartTransaction(ISDKTransactionArgs args)
        {
            Log($"StartTransaction");
            currentTransactionArgs = args;
            InvokeSDKCallbackWithMessage(IDTechManagerMessage.StartTransactionMessage);
            if (!startTransactionSubscribed)
            {
                startTransactionSubscribed = true;
                VP3300Manager.StartTransaction(VP3300_LibTypeProvider.VP3300_TYPE, args.Amount, args.Cashback);
            }
        }

        public void CancelTransaction()
        {
            Log($"CancelTransaction");
            // Cleared first, so the next StartTransaction call is forwarded to the reader again.
            startTransactionSubscribed = false;
            VP3300Manager.CancelTransaction();
        }

        /// <summary>
        /// Receiving MSR or EMV data ends the gated start, so another StartTransaction can reach
        /// the reader.
        /// </summary>
        private async void OnMsrData(MsrCardReaderEventArgs msrArgs)
        {
            Log($"OnMsrData");
            startTransactionSubscribed = false;
        }

        private async void OnEmvData(EmvCardReaderEventArgs emvArgs)
        {
            startTransactionSubscribed = false;
        }
    }
}
