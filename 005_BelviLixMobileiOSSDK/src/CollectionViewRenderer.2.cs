/*
 * Defines a grouped items view renderer for iOS that is typed to CustomItemsViewController, and a
 * delegator subclass for that controller. The delegator's Scrolled override defers to the base
 * behaviour.
 */
using System;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using Foundation;
using CoreGraphics;
using UIKit;
using nint_vp = System.IntPtr;
using nuint_vp = System.UIntPtr;
using System.Runtime.CompilerServices;
using BelviLix.Mobile.iOS.SDK;

namespace BelviLix.Mobile.iOS.SDK
{
    /// <summary>
    /// Custom renderer to allow scrolling of the initial content while the refreshing is visible
    /// https://forums.xamarin.com/discussion/40758/refreshview-contant-on-ios
    /// </summary>
    public class CollectionViewRenderer : GroupableItemsViewRenderer<GroupableItemsView, CustomItemsViewController>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CollectionViewRenderer()
        {
        }
    }

    /// <summary>
    /// Sealed and internal; its constructor only forwards the layout and the controller to
    /// ItemsViewDelegator.
    /// </summary>
    internal sealed class CustomItemsViewDelegator : ItemsViewDelegator<GroupableItemsView, CustomItemsViewController>
    {
        public CustomItemsViewDelegator(ItemsViewLayout itemsViewLayout, CustomItemsViewController itemsViewController)
            : base(itemsViewLayout, itemsViewController)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Scrolled(UIScrollView scrollView)
        {
            // Passes every scroll event straight to the base delegator, so scrolling keeps the
            // Xamarin.Forms default handling.
            base.Scrolled(scrollView);
        }
    }
}
