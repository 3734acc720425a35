/*
 * Rotates the interface by mapping a MAUI DisplayOrientation to a UIKit orientation and writing it
 * to the current device's orientation key.
 */
using System;
using BelviLix.Common;
using Foundation;
using Microsoft.Maui.Devices;
using ObjCRuntime;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	/// <summary>
	/// Implementation for iOS of <see cref="IOrientationService"/>
	/// </summary>
	public class iOSOrientationService : IOrientationService
	{
		/// <inheritdoc />
		public void SetOrientation(DisplayOrientation requestedOrientation) {
			// Portrait maps to Portrait and Landscape to LandscapeRight; any other value, such as
			// Unknown, throws ArgumentOutOfRangeException.
			var mappedTo = requestedOrientation switch {
				DisplayOrientation.Portrait => UIInterfaceOrientation.Portrait,
				DisplayOrientation.Landscape => UIInterfaceOrientation.LandscapeRight,
				_ => throw new ArgumentOutOfRangeException(nameof(requestedOrientation), requestedOrientation, null)
			};

			// The enum is passed as its integer value, wrapped in an NSNumber, through key-value
			// coding.
			UIDevice.CurrentDevice.SetValueForKey(NSNumber.FromInt32((int)mappedTo), new NSString("orientation"));
		}
	}
}
