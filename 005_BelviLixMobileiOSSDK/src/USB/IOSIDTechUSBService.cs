/*
 * iOS USB variant of IOSIDTechService. On Bluetooth-ready it marks itself disconnected before
 * running the shared ready logic, and it passes logging requests straight through.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK.USB
{
	public class IOSIDTechUSBService : IOSIDTechService, IIDTechUSBService
	{
		protected override void RaiseOnBluetoothReady()
		{
			// Connectivity is set to false before ExecuteRaiseOnBluetoothReady runs, so the shared
			// logic sees the disconnected state.
			SetConnectivity(isConnected: false);

			ExecuteRaiseOnBluetoothReady();
		}

		public override void EnableLogging(bool enable)
		{
			ExecuteEnableLogging(enable);
		}

		/// <summary>
		/// A getter-only auto-property with no initializer, so it always returns false.
		/// </summary>
		public override bool IsConnected { get; }

		public void Android_ConnectUSB(IDTechUSBSupportedDevice device)
		{
		}

		protected override void ExecuteStopTransaction()
		{

		}

		protected override void ExecuteDisconnect()
		{

		}

		protected override void ExecuteSetup(global::VP3300IOSSDK.BRAMETOSettings2 settings)
		{

		}

		protected override void ExecuteDestroy()
		{
		}
	}
}
