/*
 * Creates a Microsoft.Maui.Graphics platform string-size service at construction and keeps it in a
 * private field.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui.Graphics;

namespace BelviLix.Mobile.iOS.SDK
{
	public class iOSStringSizeService : IStringSizeService
	{
		private PlatformStringSizeService platformStringSizeService;

		public iOSStringSizeService()
		{
			platformStringSizeService = new PlatformStringSizeService();
		}
	}
}
