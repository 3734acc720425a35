/*
 * Custom mappings for RefreshView on iOS. IsRefreshing copies the flag to the native view and
 * schedules a deferred hook that wires the pull gesture back to the virtual view. Content converts
 * the MAUI content to a native view and adds it as a subview. RefreshColor sets the refresh
 * control's tint through reflection, or paints the view background if that property is not found.
 */
using System.Reflection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK.Renderers
{
    /// <summary>
    /// Represents the render implementation of <see cref="RefreshView"/> for iOS.
    /// </summary>
    public class CKReviewHandler : RefreshViewHandler
    {
        /// <summary>
        /// Inherits the base RefreshView mappings and replaces only these three properties.
        /// </summary>
        public static new IPropertyMapper<RefreshView, CKReviewHandler> Mapper = new PropertyMapper<RefreshView, CKReviewHandler>(RefreshViewHandler.Mapper)
        {
            [nameof(IRefreshView.IsRefreshing)] = MapIsRefreshing,
            [nameof(IContentView.Content)] = MapContent,
            [nameof(IRefreshView.RefreshColor)] = MapRefreshColor,
        };

        public CKReviewHandler() : base(Mapper)
        {
        }

        public static void MapIsRefreshing(CKReviewHandler handler, RefreshView refreshView)
        {
            // Not awaited; the deferred check runs after this method returns. The native flag
            // below is set straight away.
            handler.DoFirstMappingWithDelay(handler, refreshView);
            handler.PlatformView.IsRefreshing = refreshView.IsRefreshing;
        }

        public static void MapContent(CKReviewHandler handler, RefreshView refreshView)
        {
            if (refreshView.Content is null)
            {
                return;
            }

            // Requires MauiContext to be set when content is mapped.
            var platformContent = refreshView.Content.ToPlatform(handler.MauiContext!);

            // The converted content is added as a subview each time Content is mapped.
            handler.PlatformView.AddSubview(platformContent);
        }

        public static void MapRefreshColor(CKReviewHandler handler, RefreshView refreshView)
        {
            // Looks up TintColor on UIRefreshControl by reflection. If it is found, the tint is
            // set on the refresh control; otherwise the refresh color becomes the view's
            // background color.
            var refreshColorProperty = typeof(UIRefreshControl).GetProperty("TintColor");
            if (refreshColorProperty is not null)
            {
                refreshColorProperty.SetValue(handler.PlatformView.RefreshControl, refreshView.RefreshColor.ToPlatform());
            }
            else
            {
                handler.PlatformView.BackgroundColor = refreshView.RefreshColor.ToPlatform();
            }
        }

        private async void DoFirstMappingWithDelay(CKReviewHandler handler, RefreshView refreshView)
        {
            // Yields briefly so the size check below runs after the current mapping pass.
            await Task.Delay(1);

            // Both size requests at or below zero, such as the unset default of -1, count as a
            // first mapping. On Mac Catalyst the hook is never attached.
            bool isFirstRefreshViewMapping = refreshView.WidthRequest <= 0 && refreshView.HeightRequest <= 0;
            if (isFirstRefreshViewMapping && OperatingSystem.IsMacCatalyst() is false)
            {
                DoFirstMappingWithoutDelay(handler, refreshView);
            }
        }

        private void DoFirstMappingWithoutDelay(CKReviewHandler handler, RefreshView refreshView)
        {
            UIRefreshControl uiRefreshControl = handler.PlatformView.RefreshControl;
            // A pull that fires ValueChanged sets the virtual view's IsRefreshing to true, which
            // then maps back to the native control.
            uiRefreshControl.ValueChanged += (_, __) =>
            {
                if (VirtualView != null)
                {
                    VirtualView.IsRefreshing = true;
                }
            };
        }
    }
}
