/*
 * Supplies device facts to shared code through IDeviceInfoProvider on iOS. Safe-area insets come
 * from the key window when it sits at the normal window level, and otherwise from the first
 * normal-level window; only the top and bottom insets are kept, and any exception on the way
 * yields an all-zero Thickness. The version string is read from the bundle's Info dictionary
 * through BundleExtension, which throws when that bundle is missing. The build, navigation bar and
 * status bar members throw on every read.
 */
using BelviLix.Common;
using Foundation;
using System;
using System.Linq;
using UIKit;
using Xamarin.Forms;

namespace IxnoVo
{
    class ObjectiveCSDKDeviceInfoProvider : IDeviceInfoProvider
    {
        public ObjectiveCSDKDeviceInfoProvider()
        {
        }

        public Thickness SafeAreaInsets
        {
            get
            {
                var thickness = new Thickness();

                try
                {
                    UIWindow window = null;

                    var maybeKeyWindow = UIApplication.SharedApplication.KeyWindow;
                    // A key window at any level other than Normal is skipped, so its insets never
                    // stand in for those of the app's normal-level window.
                    if (maybeKeyWindow != null && maybeKeyWindow.WindowLevel == UIWindowLevel.Normal)
                    {
                        window = maybeKeyWindow;
                    }

                    if (window == null)
                    {
                        var appWindows = UIApplication.SharedApplication.Windows;
                        // Falls back to the first normal-level window in the Windows order; if
                        // there is none, the Thickness stays all zero.
                        window = appWindows.FirstOrDefault(w => w.WindowLevel == UIWindowLevel.Normal);
                    }

                    if (window != null)
                    {
                        // Left and right are set to zero whatever the window's side insets are.
                        var safeInsets = window.SafeAreaInsets;

                        //Defines the concept of insets used to compute geometry.
                        //IMPORTANT: Mind the fact that UIEdgeInsetsZero does not represent an invalid set of insets.
                        //There is no such thing as an invalid UIEdgeInsets.
                        thickness = new Thickness(0,  /*left*/
                            safeInsets.Top,    /*top*/
                            0,  /*right*/
                            safeInsets.Bottom  /*bottom*/
                        );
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
                var bundle = BundleExtension.GetBundle();
                var version = bundle.InfoDictionary["CFBundleShortVersionString"];

                // When the lookup gives null, the fixed placeholder text is returned instead of
                // throwing.
                return version != null ? version.ToString() : "[version n/a]";
            }
        }

        /// <summary>
        /// These three members throw on every read, so callers on this platform must not read them.
        /// </summary>
        public string Build => throw new NotSupportedException("App only");

        public double NavbarHeight => throw new InvalidOperationException("Android only");

        public double StatusBarHeight => throw new InvalidOperationException("Android only");
    }
}
