/*
 * Chain that lets a grouped items view use a custom delegate: the renderer builds
 * CustomItemsViewController, and that controller builds CustomItemsViewDelegator. The delegator
 * ignores ObjectDisposedException thrown during scrolling, and it sizes each item by measuring its
 * visible cell, or falls back to the layout's estimated size.
 */
using Foundation;
using CoreGraphics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using System;
using BelviLix.Common;
using Xamarin.Forms.Internals;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CollectionViewRenderer : GroupableItemsViewRenderer<GroupableItemsView, CustomItemsViewController>
    {
        /// <summary>
        /// Supplies the custom controller so that CreateDelegator below is used.
        /// </summary>
        protected override CustomItemsViewController CreateController(GroupableItemsView itemsView, ItemsViewLayout itemsLayout)
        {
            return new CustomItemsViewController(itemsView, itemsLayout);
        }
    }

    /// <summary>
    /// Custom items view controller that supplies a <see cref="CustomItemsViewDelegator"/>
    /// </summary>
    public sealed class CustomItemsViewController : GroupableItemsViewController<GroupableItemsView>
    {
        public CustomItemsViewController(GroupableItemsView itemsView, ItemsViewLayout itemsLayout) : base(itemsView, itemsLayout)
        {

        }

        /// <summary>
        /// Replaces the default delegate with the one that guards scrolling and sizes items.
        /// </summary>
        protected override UICollectionViewDelegateFlowLayout CreateDelegator()
        {
            return new CustomItemsViewDelegator(ItemsViewLayout, this);
        }
    }

    /// <summary>
    /// Create a custom items view delegator to bypass <see cref="ObjectDisposedException"/> that can occur due to missing handler logic <see cref="ItemsViewDelegator{TItemsView,TItemsViewController}.Scrolled"/>
    /// </summary>
    internal sealed class CustomItemsViewDelegator : ItemsViewDelegator<GroupableItemsView, CustomItemsViewController>
    {
        public CustomItemsViewDelegator(ItemsViewLayout itemsLayout, CustomItemsViewController itemsController) : base(itemsLayout, itemsController)
        {
        }

        public override void Scrolled(UIScrollView scrollView)
        {
            try
            {
                // An ObjectDisposedException from the base scroll handling is swallowed, so
                // scrolling goes on without it.
                base.Scrolled(scrollView);
            }
            catch (ObjectDisposedException)
            {
                // pass thru
            }
        }

        public override CGSize GetSizeForItem(UICollectionView collectionView, UICollectionViewLayout layout, NSIndexPath indexPath)
        {
            // CellForItem returns null for cells that are not currently displayed, and that case
            // takes the estimated size below.
            var cell = collectionView.CellForItem(indexPath);
            if (cell is ItemsViewCell itemsViewCell)
            {
                return itemsViewCell.Measure();
            }
            else
            {
                // The cast requires ItemsViewLayout to be a UICollectionViewFlowLayout.
                return ((UICollectionViewFlowLayout)ItemsViewLayout).EstimatedItemSize;
            }
        }
    }
}
