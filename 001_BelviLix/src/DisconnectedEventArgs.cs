/*
 * Event argument type that has no payload beyond the base EventArgs.
 */
using System;

namespace BelviLix
{
    public class DisconnectedEventArgs : EventArgs
    {
        public DisconnectedEventArgs()
        {
        }
    }
}
