/*
 * Event arguments carrying one read-only CustomEventType that is fixed at construction.
 */
using System;

namespace BelviLix
{
    public class CustomEventArgs : EventArgs
    {
        public CustomEventArgs(CustomEventType type)
        {
            this.Type = type;
        }

        public CustomEventType Type { get; }
    }
}
