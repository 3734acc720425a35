/*
 * Opens a tap-to-phone app by building an x-callback URL from a fixed scheme and passing it to the
 * launcher.
 */
using System;
using BelviLix.Common;
using Xamarin.Essentials;

namespace BelviLix.Mobile.iOS.SDK
{
    /// <summary>
	/// Implementation for iOS <see cref="ITapToPhonePlatformService"/>
	/// </summary>
	public class iOSTapToPhonePlatformService
		: ITapToPhonePlatformService
	{
		/// <inheritdoc/>
		public String TapToPhonePackageName { get; } = "com.belvilix.tap-to-phone-ios";

		/// <inheritdoc/>
		public event Action<Uri> OnTapToPhoneResponse;

		/// <inheritdoc/>
		public void OpenTapToPhoneApplication(string parameters) {
			String url = $"{TapToPhonePackageName}://x-callback-url/{parameters}";
			// The returned task is not awaited, so a failure does not reach this caller.
			Launcher.OpenAsync(url);
		}

		/// <inheritdoc/>
		public void OpenTapToPhoneStore() {
		}

		/// <inheritdoc/>
		public void OpenPlayStore() => OpenTapToPhoneStore();
	}
}
