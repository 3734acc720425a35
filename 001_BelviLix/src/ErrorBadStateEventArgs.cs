/*
 * Event arguments with no payload; handlers learn only that the event occurred.
 */
using System;

namespace BelviLix
{
    public class ErrorBadStateEventArgs : EventArgs
    {
        public ErrorBadStateEventArgs()
        {

        }


    }
}
