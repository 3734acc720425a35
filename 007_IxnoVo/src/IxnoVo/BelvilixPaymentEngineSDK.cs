using System;
using BelviLix;
using BelviLix.Common;
using Foundation;
using ObjCRuntime;
using System.Diagnostics;

namespace IxnoVo
{
    /// <summary>
    /// "Wrapper Class" exposes the "BelviLix.Mobile.iOS.SDK.PaymentEngine.swift" class in Swift so it can be used in C# projects
    /// </summary>
    [RegisterAttribute("BelvilixPaymentEngineSDK")]
    public partial class BelvilixPaymentEngineSDK : NSObject
    {
        /// <summary>
        /// Every public device call goes through this with a null-conditional, so a null manager
        /// turns those calls into silent no-ops.
        /// </summary>
        private readonly IPaymentEngine terminalManager;

        /// <summary>
        /// Callback used to receive the current status of the terminal. See each 'TerminalStatus' enum value for additional details
        /// </summary>
        [Export("DeviceStatus_NSNotification_Name")]
        public static string DeviceStatusCallbackTag { get; } = PaymentEngineSDK.DeviceStatusCallbackTag;

        /// <summary>
        /// Callback used to receive the status of the current transaction. See each 'TransactionStatus' enum value for additional details
        /// </summary>
        [Export("TransactionStatus_NSNotification_Name")]
        public static string TransactionStatusCallbackTag { get; } =
            PaymentEngineSDK.TransactionStatusCallbackTag;

        /// <summary>
        /// Callback used to receive version information about the core libraries used in this SDK
        /// </summary>
        public static string xCoreVersion { [Export("xCoreVersion")] get; } = PaymentEngineSDK.xCoreVersion;

        /// <inheritdoc cref="IPaymentEngine.InitializeDevice(PaymentEngineSDKSettings)" />
        [Export("Device_InitializeWithSettings:")]
        public void InitializeDevice(BelvilixPaymentEngineSDKSettings settings) => TerminalManager?.InitializeDevice(settings);

        /// <inheritdoc cref="IPaymentEngine.CancelTransaction()" />
        [Export("Device_CancelTransaction")]
        public void CancelTransaction() => TerminalManager?.CancelTransaction();

        /// <inheritdoc cref="IPaymentEngine.ProcessOutOfScope(PaymentEngineSDKSettings, PaymentEngineSDKRequest)" />
        [Export("ProcessOutOfScopeWithSettings:Request:")]
        public void ProcessOutOfScope(BelvilixPaymentEngineSDKSettings settings, BelvilixPaymentEngineSDKRequest request) => 
            TerminalManager?.ProcessOutOfScope(settings, request);

        /// <summary>
        /// Only code in this assembly can create the wrapper. The manager is stored as given, and a
        /// null one is not rejected.
        /// </summary>
        internal BelvilixPaymentEngineSDK(IPaymentEngine terminalManager)
        {
            this.terminalManager = terminalManager;
        }

        private IPaymentEngine TerminalManager => terminalManager;

        /// <inheritdoc cref="PaymentEngineSDK.AdditionalLogger"/>
        [Export("enableConsoleOutput:")]
        public void EnableConsoleWriteLine(bool enable)
        {
            // AdditionalLogger is static on PaymentEngineSDK, so this switch affects every wrapper
            // instance. Passing false clears it, which also drops a logger set anywhere else.
            if (enable) PaymentEngineSDK.AdditionalLogger = AdditionalLogger;
            else PaymentEngineSDK.AdditionalLogger = null;
        }

        /// <inheritdoc cref="PaymentEngineSDK.AdditionalLogger"/>
        private void AdditionalLogger(string message)
        {
            // Each message goes to both the console and the debug listeners. Debug.WriteLine calls
            // are compiled in only for DEBUG builds.
            Console.WriteLine(message);
            Debug.WriteLine(message);
        }
    }
}
