/*
 * Carries an optional paired card reader to handlers of connection events.
 */
using System;
using BelviLix.Core.DependencyService;

namespace BelviLix
{
    public class ConnectedEventArgs : EventArgs
    {
        public PairedCardReader PairedDevice { get; set; }
        public ConnectedEventArgs() {}
    }
}
