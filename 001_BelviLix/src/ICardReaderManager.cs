/*
 * Card reader contract built on Action events, which report state changes, EMV and MSR card data
 * and their read errors, pairing errors and messages. Besides the events, it offers setup and
 * teardown, async scanning over a chosen connection type, starting and stopping a transaction for
 * an amount, permission and Bluetooth requests, and reading the current CardReadingState.
 */
using System;
using System.Threading.Tasks;

namespace BelviLix
{

    public interface ICardReaderManager
    {
		event Action OnConnected;
		event Action OnConnecting;
		event Action<CardReadingState> OnScanEvent;
		event Action OnTransactionStart;
		event Action OnTransactionStarting;

		event Action<EmvCardReaderEventArgs> OnEmvData;
		event Action<EmvCardReadErrorType> OnEmvCardReadError;
		event Action<MsrCardReaderEventArgs> OnMsrData;
		event Action<MsrCardReaderErrorType> OnMsrCardReadError;

		event Action<CardReadingState> OnDevicePairingError;
        event Action<OnErrorArgs> OnError;
		event Action<string> OnMessage;
		event Action<bool> OnRequestPermissions;
		event Action<bool> OnBluetoothEnabled;
		event Action OnLoading;

        void Setup();
        void TearDown();

        Task StartScanning(ReaderConnectionType type);
        Task StopScanning();

        void StartTransaction(TransactionProcessType type, double amount);
        void StopTransaction();
        void RequestBluetoothEnable();

        bool PermissionsGranted(ReaderConnectionType type);
        void RequestPermissions(ReaderConnectionType type);

        bool? ProbeForState(CardReadingState wantedState);
        CardReadingState GetCurrentCardReadingState();
    }
}
