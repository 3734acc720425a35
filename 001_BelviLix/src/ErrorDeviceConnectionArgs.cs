/*
 * Event arguments carrying a read-only ErrorDeviceConnectionType, which is set once through the
 * constructor.
 */
using System;

namespace BelviLix
{
    public class ErrorDeviceConnectionArgs : EventArgs
    {
        public ErrorDeviceConnectionArgs(ErrorDeviceConnectionType type)
        {
            this.ErrorType = type;
        }

        public ErrorDeviceConnectionType ErrorType { get; }
 
    }
}
