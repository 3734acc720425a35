/*
 * Wraps a battery status command response from the VP3300IOSSDK binding as an
 * IBatteryStatusResponse. It exposes a success flag, a response type and a battery status as
 * read-only properties.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;
using VP3300IOSSDK;

namespace BelviLix.Mobile.iOS.SDK
{
    public class iOSBatteryStatusResponse : IBatteryStatusResponse
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSBatteryStatusResponse(BRAMETOBatteryStatusCommand response)
        {
        }

        /// <summary>
        /// Get-only auto properties, settable only during construction.
        /// </summary>
        public bool IsSuccess { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public VP3300BatteryResponseType Type { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public VP3300BatteryStatus Status { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
