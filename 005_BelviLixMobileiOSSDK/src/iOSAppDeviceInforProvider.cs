/*
 * Gives shared code details about the app and screen. The safe-area insets come from the key
 * window, or else from the first window at normal level. Version and build come from the main
 * bundle's Info dictionary, with placeholder text when absent. The navigation bar height is
 * measured from a new navigation controller, and StatusBarHeight is always 0.
 */
using BelviLix.Common;
using Foundation;
using System;
using System.Linq;
using UIKit;
using Xamarin.Forms;

namespace BelviLix.Mobile.iOS.SDK
{
    public class iOSAppDeviceInforProvider : IDeviceInfoProvider
    {
        public iOSAppDeviceInforProvider()
        {
        }

        public Thickness SafeAreaInsets
        {
            get
            {
                var thickness = new Thickness();
                // The exception for a missing window is caught by the empty catch below, so the
                // getter then returns a zero Thickness.
                try
                {
                    UIWindow window = null;
                    var keyWindow = UIApplication.SharedApplication.KeyWindow;
                    // The key window is used only when it is at normal level; an alert-level key
                    // window is skipped.
                    if (keyWindow?.WindowLevel == UIWindowLevel.Normal)
                        window = keyWindow;
                    if (window == null)
                        { 
                            var windows = UIApplication.SharedApplication.Windows;
                            window = windows.FirstOrDefault(w => w.WindowLevel == UIWindowLevel.Normal);
                    }
                    if (window != null)
                    {
                        // Only the top and bottom insets are passed on, and the left and right are
                        // left at zero.
                        thickness = new Thickness(0, window.SafeAreaInsets.Top, 0, window.SafeAreaInsets.Bottom);
                    }
                    else
                    {
                        throw new InvalidProgramException(" Window object not found. Create one in FormsApplicationDelegate, in method FinishedLaunching prior to calling the load application in the same delegate method.");
                    }
                }
                catch { }
                return thickness;
            }
        }


        public string Version
        {
            get
            {
               var appVersion = NSBundle.MainBundle.InfoDictionary[@"CFBundleShortVersionString"];
                return appVersion != null ? appVersion.ToString() : "[version n/a]";
            }
        }

        public string Build
        {
            get
            {
                var appBuild = NSBundle.MainBundle.InfoDictionary[@"CFBundleVersion"];
                return appBuild != null ? appBuild.ToString() : "[build n/a]";
            }
        }

        public double NavbarHeight
        {
            get
			{
				// Measures the bar of a fresh controller, not a bar shown on screen.
				var navbarController = new UINavigationController();
				return (double)navbarController.NavigationBar.Frame.Size.Height;
			}
        }

        public double StatusBarHeight => 0;
    }
}
