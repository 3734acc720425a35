/*
 * MAUI iOS application delegate with a private constructor and a static Instance property. It
 * keeps a UIWindow and an ISDKVisualRequest, and overrides Window with a setter only.
 */
using BelviLix.Mobile;
using BelviLix.Mobile.Common.SDK;
using BelviLix.Mobile.iOS.SDK;
using Foundation;
using Microsoft.Maui;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.LifecycleEvents;
using UIKit;

namespace IxnoVo;

public class MauiAppDelegate : MauiUIApplicationDelegate
{
    private ISDKVisualRequest _visualRequest;

    private UIWindow _window;

    private static MauiAppDelegate _instance;

    public override UIWindow Window
    {
        set
        {
        }
    }

    public static MauiAppDelegate Instance { get; }

    private MauiAppDelegate()
    {
    }
}
