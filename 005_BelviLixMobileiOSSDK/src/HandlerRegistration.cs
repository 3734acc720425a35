/*
 * Registers MAUI handlers for CollectionView, CarouselView and Image on a handler collection
 * through one extension method.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Handlers.Items;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;

namespace BelviLix.Mobile.iOS.SDK;

public static class HandlerRegistration
{
	/// <summary>
	/// Each AddHandler call maps a control type to the handler type that renders it.
	/// </summary>
	public static void RegisterHandles(this IMauiHandlersCollection handlers)
	{
		handlers.AddHandler(typeof(CollectionView), typeof(CollectionViewHandler));
		handlers.AddHandler(typeof(CarouselView), typeof(CarouselViewHandler));
		handlers.AddHandler(typeof(Image), typeof(ImageHandler));
	}
}
