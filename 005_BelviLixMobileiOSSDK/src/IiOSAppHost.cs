/*
 * Defines what an iOS host exposes to the SDK: the current app, and a method that returns the
 * current navigation page.
 */
using BelviLix.Mobile.SDK.Common;
using UIKit;
using System.Runtime.CompilerServices;
using Foundation;

namespace BelviLix.Mobile.iOS.SDK
{
    public interface IiOSAppHost
    {
        IApp CurrentApp { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        INavigationPage CurrentNavigationPage();
    }
}
