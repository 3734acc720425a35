/*
 * Wraps Xamarin.Essentials connectivity. The constructor subscribes to the library's static change
 * event and passes each change on as an OnInternetConnectionChanged event with no arguments.
 * Listeners then read HasInternetConnection to get the current state.
 */
using System;
using BelviLix.Mobile.Data;
using Xamarin.Essentials;

namespace BelviLix
{
    public class InternetConnectivityService : IInternetConnectivityService
    {
        public InternetConnectivityService()
        {
            // The static event holds a reference to this object, so it stays alive and subscribed.
            // DIContainer registers it as SingleInstance, which gives one subscription per
            // container.
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // This fires with no data even when access has not changed between Internet and
            // non-Internet, for example when only the connection profiles change.
            OnInternetConnectionChanged?.Invoke();
        }

        /// <summary>
        /// Only full internet access counts; ConstrainedInternet, Local, None and Unknown all give
        /// false.
        /// </summary>
        public bool HasInternetConnection => Connectivity.NetworkAccess == NetworkAccess.Internet;

        public event Action OnInternetConnectionChanged;
    }
}
