using System;
using BelviLix.Mobile.Common.Services;
using VP3300INTERFACE.VP3300SDK.Devices;
using VP3300IOSSDK;

namespace BelviLix.Mobile.iOS.SDK
{
	/// <summary>
	/// The base of the platform's IDTech reader services (Bluetooth, USB): what each does to set the
	/// reader up, stop its transaction, disconnect and destroy it, its connection and logging, and
	/// the Bluetooth-ready signal.
	/// </summary>
	public abstract class IOSIDTechService
	{
		public abstract bool IsConnected { get; }

		public abstract void EnableLogging(bool enable);

		protected abstract void RaiseOnBluetoothReady();

		protected abstract void ExecuteSetup(BRAMETOSettings2 settings);

		protected abstract void ExecuteStopTransaction();

		protected abstract void ExecuteDisconnect();

		protected abstract void ExecuteDestroy();

		/// <summary>The reader's connect settings (its name or address, its kind).</summary>
		protected readonly ApiSettings apiSettings = new ApiSettings();

		/// <summary>Runs the service's later steps (the scan after setup).</summary>
		protected readonly AppDispatcher appDispatcher = new AppDispatcher();

		/// <summary>Bluetooth is ready for the reader.</summary>
		public event Action OnBluetoothReady;

		/// <summary>Whether the reader is connected, as the service last found it.</summary>
		protected bool Connectivity { get; private set; }

		/// <summary>Whether the reader library logs.</summary>
		protected bool LoggingEnabled { get; private set; }

		protected void SetConnectivity(bool isConnected) => Connectivity = isConnected;

		protected void ExecuteRaiseOnBluetoothReady() => OnBluetoothReady?.Invoke();

		protected void ExecuteEnableLogging(bool enable) => LoggingEnabled = enable;
	}
}
