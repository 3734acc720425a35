/*
 * Declares the handler signatures for the SDK's callback events. Every delegate receives the
 * raising object as sender, and most also receive a dedicated event-arguments payload.
 */
using System;

namespace BelviLix
{
    public delegate void ConnectingHandler(object sender, ConnectingEventArgs e);
    /// <summary>
    /// Carries a plain bool for the enabled state instead of an event-arguments object.
    /// </summary>
    public delegate void BluetoothEnabledHandler(object sender, bool enabled);
    public delegate void ConnectedHandler(object sender, ConnectedEventArgs e);
    public delegate void CustomEventHandler(object sender, CustomEventArgs e);
    public delegate void DisconnectedHandler(object sender, DisconnectedEventArgs e);
    public delegate void ErrorEventHandler(object sender, OnErrorArgs e);
    public delegate void EmvCardReadHandler(object sender, EmvCardReaderEventArgs e);
    public delegate void FirmwareUpdateHandler(object sender, FirmwareUpdateEventArgs e);
    public delegate void MsrCardReadHandler(object sender, MsrCardReaderEventArgs e);
    public delegate void RequestPermissionHandler(object sender, OnRequestPermissionArg e);
    /// <summary>
    /// Takes only a base EventArgs, so handlers receive no event-specific data.
    /// </summary>
    public delegate void SwipeOrInsertCardHandler(object sender, EventArgs e);
}
