/*
 * Concrete manager for USB-attached readers built on IDTechManager: it hands its IIDTechUSBService
 * to the base as the general service, keeps its own typed reference for USB-specific use, and
 * supplies the two abstract members. It adds an event for a USB detach on a connected device,
 * along with a handler taking the connection state.
 */
using LocalEnums.Pax;
using System;
using System.Runtime.CompilerServices;
using xCore;

namespace BelviLix.Common;

public class IDTechUSBManager : IDTechManager, IIDTechUSBManager
{
    #region Private Variables

    /// <summary>
    /// Needed because the base class keeps its service reference in a private field that this
    /// subclass cannot read.
    /// </summary>
    private readonly IIDTechUSBService IDTechUSBService;

    // The constructor its base asks for; it keeps the service its field holds.
    public IDTechUSBManager(IIDTechUSBService service, ILogger logger) : base(service, logger) => IDTechUSBService = service;

    #endregion

    #region Events

    public event Action OnConnectedUsbDetached
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    #endregion  

    #region Public Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Log(string message) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ExecuteCardReaderSubscription(bool subscribe) { }

    #endregion

    #region Event Handlers

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UsbDetached_Handler(IDTechConnectionState state) { }

    private Action onConnectedUsbDetached;

    #endregion
}
