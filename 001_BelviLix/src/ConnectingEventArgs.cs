/*
 * Event argument type that carries no data beyond the base EventArgs.
 */
using System;

namespace BelviLix
{
    public class ConnectingEventArgs : EventArgs
    {
        public ConnectingEventArgs()
        {
        }
    }
}
