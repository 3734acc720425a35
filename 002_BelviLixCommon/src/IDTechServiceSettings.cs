/*
 * Holds four reader settings, an int connect timeout and three stop-transaction flags, in private
 * fields behind write-only properties; each property has only a set accessor, so outside code can
 * assign values but cannot read them back through the properties.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace BelviLix.Common;

public class IDTechServiceSettings
{
    #region Private fields

    /// <summary>
    /// DebuggerBrowsableState.Never hides these fields from debugger variable windows, so
    /// inspecting an instance shows none of them.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int bluetoothConnectTimeoutSeconds;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool stopTransactionInDisconnect;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool stopTransactionOnEmvData;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool stopTransactionOnMsrData;

    #endregion

    #region Properties

    /// <summary>
    /// Until set, the backing int keeps its default of 0 and the flags below stay false.
    /// </summary>
    public int BluetoothConnectTimeoutSeconds
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }

    public bool StopTransactionInDisconnect
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }

    public bool StopTransactionOnEmvData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }

    public bool StopTransactionOnMsrData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }

    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IDTechServiceSettings() { }
}
