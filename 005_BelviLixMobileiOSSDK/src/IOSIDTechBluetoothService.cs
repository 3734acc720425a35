/*
 * Connects a VP3300 card reader over Bluetooth LE on iOS through the shared IDTech service
 * contract, passing each connect, setup, disconnect, stop and destroy request to the static
 * VP3XCommon helper. Setup applies the idle message, configures BLE, then schedules a device scan
 * through the dispatcher. Connecting by address or name first drops the current device, writes the
 * target into the shared apiSettings and reruns setup. Connecting by UUID only acts on a device an
 * earlier scan already found.
 */
extern alias core;
using System;
using System.Diagnostics;
using Ardalis.GuardClauses;
using BelviLix.Common;
using CoreBluetooth;
using CoreFoundation;
using Foundation;
using VP3300IOSSDK;
using BelviLix.Mobile.Common.Services;
using VP3300INTERFACE.VP3300SDK.Devices;
using SDKSDKDemo;

namespace BelviLix.Mobile.iOS.SDK;

using RequestPermissionHandler = core::BelviLix.RequestPermissionHandler;

public class IOSIDTechBluetoothService : IOSIDTechService, IIDTechBluetoothService, IDisposable
{
	#region Subscribe to Events and Responses

	private Action _bleReadyEvent;

	public Action BluetoothReadyEvent
	{
		// Write-only, so the handler can't be read back; assigning replaces any earlier handler,
		// and assigning null turns the callback off.
		set => _bleReadyEvent = value;
	}

	#endregion
	#region Implement IIDTech

	public override bool IsConnected => VP3XCommon.IsConnected;

	#region Configuration

	public override void EnableLogging(bool enable)
	{
		VP3XCommon.LoggingEnabled = enable;
	}

	public void RequestBluetoothPermissions()
	{
		// Creating a central manager makes iOS ask for Bluetooth permission; the instance itself
		// is thrown away.
		_ = new CBCentralManager(DispatchQueue.MainQueue);
		Debug.WriteLine("IOSBLEService: RequestBluetoothPermissions - Empty Permissions Iniitated");
	}
	#endregion

	protected override void RaiseOnBluetoothReady()
	{
		// Does nothing when no handler has been assigned.
		_bleReadyEvent?.Invoke();
	}
	#endregion
	#region ExecuteEvents

	protected override void ExecuteDestroy()
	{
		_ = VP3XCommon.Destroy();
	}

	protected override void ExecuteDisconnect()
	{
		_ = VP3XCommon.Disconnect();
	}

	protected override void ExecuteSetup(VP3300IOSSDK.BRAMETOSettings2 settings)
	{
		SDKSDKDemo.VP3XCommon.SetIdleMessage(BelviLix.Common.Config.IdleMessage);

		VP3XCommon.SetupBLE(settings);

		// The scan waits 2000 (in the dispatcher's units) instead of running right after SetupBLE.
		appDispatcher.DispatchDelayedHandler(() =>
		{
			SDKSDKDemo.VP3XCommon.ScanBluetoothLEDevices();
		}, 2000);
	}

	public void Android_ConnectWithAddress(string address)
	{
		Debug.WriteLine($"Connect Called ID: {address}");
		Debug.WriteLine($"Connect Called apiSettings.ActiveDevice: {apiSettings.ActiveDevice}");

		// This runs before the guard, so an empty address still drops the current device and then
		// throws.
		SDKSDKDemo.VP3XCommon.DisconnectDevice();
		Guard.Against.NullOrEmpty(address);

		apiSettings.blue_Mac = address;
		apiSettings.CurrentDeviceType = deviceType.EMV_BLE;
		apiSettings.blue_bAutoDetect = false;

		_ = VP3XCommon.Setup(apiSettings, TransactionSource.NFC.ToString());
	}

	public void ConnectWithName(string name)
	{
		Debug.WriteLine($"Connect Called Name: {name}");
		Debug.WriteLine($"Connect Called apiSettings.ActiveDevice: {apiSettings.ActiveDevice}");
		SDKSDKDemo.VP3XCommon.DisconnectDevice();

		// As with the address, the device is already disconnected when an empty name throws here.
		Guard.Against.NullOrEmpty(name);

		apiSettings.blue_Name = name;
		apiSettings.CurrentDeviceType = deviceType.EMV_BLE;
		apiSettings.blue_bAutoDetect = false;

		_ = VP3XCommon.Setup(apiSettings, TransactionSource.NFC.ToString());
	}

	public void iOS_ConnectWithUUID(Guid uuid)
	{
		Debug.WriteLine($"Connect Called UUID: {uuid}");
		var discoveredDevice = VP3XCommon.GetDiscoveredDeviceOrNull(uuid.ToString());
		// An unknown UUID is silently ignored; no error is raised and no setup happens.
		if (discoveredDevice != null)
		{
			Debug.WriteLine($"Setup Called True");
			VP3XCommon.SetupBLEWithPeripheral(discoveredDevice);
		}
	}

	public void Dispose()
	{
		SDKSDKDemo.VP3XCommon.Dispose();
	}

	protected override void ExecuteStopTransaction()
	{
		VP3XCommon.StopTransaction();
	}

	#endregion
	#region Properties

	public string CurrentBLEDevice => VP3XCommon.SelectedBLEDevice;

	public bool IsScanning => VP3XCommon.IsScanning;

	#endregion
	#region RequestPermissionEvent

	private event RequestPermissionHandler _RequestPermissionEvent;

	public void SubscribeRequestBluetoothPermissionEvent(RequestPermissionHandler handler)
	{
		// Plain assignment, so a new handler replaces the previous one instead of being added to
		// it.
		_RequestPermissionEvent = handler;
	}
	#endregion
}
