/*
 * Exposes whether the device is online, plus an event raised when that changes.
 */
using System;

namespace BelviLix.Mobile.Data
{
    public interface IInternetConnectivityService
    {
        bool HasInternetConnection { get; }
        event Action OnInternetConnectionChanged;
    }
}
