/*
 * Command that can execute only when the given canExecute allows it and the device has an internet
 * connection. It listens for connectivity changes and calls ChangeCanExecute so bound controls
 * re-check. Dispose removes that listener.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
	public class CKCommand : Command, IDisposable
	{
		/// <summary>
		/// Resolved from DIContainer on each access; the constructor and Dispose each resolve it
		/// separately.
		/// </summary>
		private Mobile.Data.IInternetConnectivityService internetConnectivityService => DIContainer.Instance.Resolve<Mobile.Data.IInternetConnectivityService>();

		public CKCommand(Action execute, Func<bool> canExecute)
			: base(execute, () => CanExecuteWithInternetConnectionCheck(canExecute))
		{
			internetConnectivityService.OnInternetConnectionChanged += InternetConnectivityService_OnInternetConnectionChanged;
		}

		/// <summary>
		/// Both checks always run, with canExecute called first. For example, canExecute true with
		/// no connection gives true &amp; false, which is false.
		/// </summary>
		private static bool CanExecuteWithInternetConnectionCheck(Func<bool> canExecute)
		{
			Mobile.Data.IInternetConnectivityService internetConnectivityService = DIContainer.Instance.Resolve<Mobile.Data.IInternetConnectivityService>();

			bool ret = canExecute();

			ret &= internetConnectivityService.HasInternetConnection;

			return ret;
		}

		private void InternetConnectivityService_OnInternetConnectionChanged()
		{
			ChangeCanExecute();
		}

		public void Dispose()
		{
			if(null != internetConnectivityService)
			{
				internetConnectivityService.OnInternetConnectionChanged -= InternetConnectivityService_OnInternetConnectionChanged;
			}
		}
	}
}
