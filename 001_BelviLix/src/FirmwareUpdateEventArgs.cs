/*
 * Event arguments with settable members that pair a success flag with an error message; both start
 * as false and null.
 */
using System;

namespace BelviLix
{
    public class FirmwareUpdateEventArgs : EventArgs
    {
        public bool Succeeded { get; set; }
        public string ErrorMessage { get; set; }

        public FirmwareUpdateEventArgs() { }
    }
}
