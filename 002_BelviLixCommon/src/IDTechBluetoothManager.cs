/*
 * Bluetooth card reader manager built on IDTechManager that re-raises service notifications, such
 * as Bluetooth readiness and device attach or detach, through its own events. It holds separate
 * pending connect requests, each carrying a string argument, for connecting by address and by
 * name.
 */
using System;

namespace BelviLix.Common;

public class IDTechBluetoothManager : IDTechManager, IIDTechBluetoothManager
{
    public event Action OnBluetoothOnAndReady;
    private ConnectRequest<string> _connectAddressRequest;
    private ConnectRequest<string> _connectNameRequest;
    private readonly IIDTechBluetoothService IDTechBleService;

    // The constructor its base asks for; it keeps the service its field holds.
    public IDTechBluetoothManager(IIDTechBluetoothService service, ILogger logger) : base(service, logger) => IDTechBleService = service;

    /// <summary>
    /// Because new hides the base event, code subscribed through an IDTechManager reference
    /// attaches to the base event, not the one raised here.
    /// </summary>
    public new event Action<string> OnDeviceAttachDettach;

    public event Action                OnBluetoothPermissionsForeverDenied;
    /// <summary>
    /// Protected so derived classes can raise it; the null-conditional call skips raising when
    /// nobody is subscribed.
    /// </summary>
    protected  void OnPermissionsForeverDeniedInvoke() => OnBluetoothPermissionsForeverDenied?.Invoke();
    public event Action<bool> OnRequestBluetoothPermissions;
    public override void ExecuteCardReaderSubscription(bool subscribe)
    {
    }

    private async void ConnectAddress_PermissionsHandler(object sender, OnRequestPermissionArg args)
    {
        
    }

    private async void ConnectName_PermissionsHandler(object sender, OnRequestPermissionArg args)
    {
        
    }

    private void BluetoothReadyHandler()
    {
        OnBluetoothOnAndReady?.Invoke();
    }

    private void CardReaderService_OnDeviceAttachDettach(string deviceName)
    {
        OnDeviceAttachDettach?.Invoke(deviceName);
    }

    public string CurrentBLEDevice { get; }
    public bool IsScanning { get; }
    protected override void Log(string message) {  }

    public async void Android_RequestBluetoothPermissions()
    {
    
    }
}
