/*
 * Event arguments holding a read-only error message that is fixed at construction and may be null.
 */
using System;

namespace BelviLix
{
    public class ErrorTimeoutEventArgs : EventArgs
    {
        public ErrorTimeoutEventArgs(string errorMsg)
        {
            this.ErrorMessage = errorMsg;
        }

        public string ErrorMessage { get; }
    }
}
