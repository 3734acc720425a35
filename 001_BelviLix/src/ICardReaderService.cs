/*
 * Lower-level card reader contract. Callers register (sender, args) handlers through its Add
 * methods, connect with DiscoverAndConnect, start a transaction for an amount, and can send
 * firmware or a configuration file to the reader.
 */
namespace BelviLix
{
    public interface ICardReaderService
    {
		bool PermissionsGranted(ReaderConnectionType type);
		void CheckForPermissions();
		void InitService_2();

		bool IsReaderConnected();
		void AddSwipeOrEnterCardEvent(SwipeOrInsertCardHandler handler);
		void StartTransaction(TransactionProcessType type, double amountNumeric);

		void CleanEventSubscriptions();

		void AddMsrCardReadEvent(MsrCardReadHandler handler);
		void AddEmvCardReadEvent(EmvCardReadHandler handler);
		void AddConnectedEvent(ConnectedHandler handler);
		void AddConnectingEvent(ConnectingHandler handler);
		void AddDisconnectedEvent(DisconnectedHandler handler);

		/// <summary>
		/// Returns a bool, whereas ICardReaderManager.StartScanning returns a Task to await.
		/// </summary>
		bool DiscoverAndConnect(ReaderConnectionType type);
		void CancelPendingTransactions();


		void AddErrorUnknownEvent(ErrorUnknonwnHandler handler);
		void AddErrorDevicePairing(ErrorDeviceConnectionHandler handler);
		void AddErrorEventHandler(ErrorEventHandler handler);
		void AddBluetoothEnabledHandler(BluetoothEnabledHandler handler);
		void AddCustomEventHandler(CustomEventHandler handler);
		void AddErrorTimeoutEvent(ErrorTimeoutHandler handler);
		void AddErrorBadStateEvent(ErrorBadStateHandler handler);
		void AddRequestPermissionEvent(RequestPermissionHandler handler);
        /// <summary>
        /// Takes the firmware payload as text, the form that IFirmwareConfig.GetFirmwarePayload
        /// returns.
        /// </summary>
        void UpdateFirmware(string firmwarePayload);
        void UpdateConfigurationFile(string contents);
        void AddPairedDeviceInformationHandler(ConnectedHandler handler);
        void AddFirmwareUpdateFinishedEvent(FirmwareUpdateHandler handler);
        bool CanPerformFirmwareUpdate();

        void RequestPermissions(ReaderConnectionType value);
        void RequestBluetoothEnable();

        void StopDiscovering();
		bool Disconnect();
		void TearDown();
	}
}
