using Autofac;
using BelviLix.Common;
using BelviLix.ExternalSDK;
using System;
using Xamarin.Forms;

namespace BelviLix
{
	/// <summary>
	/// Registers the card reader services. The root page provider and the manager are shared
	/// singletons.
	/// </summary>
	public class ProductDependencyInjectionModule : Autofac.Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

			builder.RegisterType<CardReaderManager>().As<ICardReaderManager>().SingleInstance();

			// The VP3300 reader: the platform's reader library and Bluetooth scan (from the
			// DependencyService, as the platform registers them), the manager over the two and the
			// library's types.
			builder.Register(c => DependencyService.Get<IVP3300BluetoothDirectService>()).As<IVP3300BluetoothDirectService>();
			builder.Register(c => DependencyService.Get<IVP3300BluetoothScanner>()).As<IVP3300BluetoothScanner>();
			// The platform's Bluetooth state (IOSBluetoothServices), which the reader popups take; its bond service the platform registers (005 DIContainerConfigurator).
			builder.Register(c => DependencyService.Get<IBluetoothServices>()).As<IBluetoothServices>();
			builder.RegisterType<VP3300LibTypeProvider>().As<IVP3300LibTypeProvider>().SingleInstance();
			builder.Register(c => new VP3300Manager(c.Resolve<ILogger>(), c.Resolve<IVP3300BluetoothDirectService>(), c.Resolve<IVP3300BluetoothScanner>()))
				.As<IVP3300Manager>().SingleInstance();
			// The reader as the swipe screens drive it, one for the app as its manager is.
			builder.RegisterType<CardReader>().AsSelf().SingleInstance();

			// The fast deep link's reader kickstart (it is the link's argument provider too) and its watchdog.
			builder.RegisterType<DeepLinkFastKickstarter>().As<IDeepLinkFastKickstarter>().As<IKickstarterDeepLinkArgsProvider>().SingleInstance();
			builder.RegisterType<DeepLinkFastTimeoutProvider>().As<IDeepLinkFastTimeoutProvider>().SingleInstance();

			builder.RegisterType<SDKUIRootPageProvider>().As<ISDKUIRootPageProvider>().SingleInstance();
			// The Lazy wraps an instance that has already been resolved, so it does not delay
			// creation. It only hands that same singleton to consumers that ask for a Lazy.
			builder.Register(
				(context) =>
				{
					var provider = context.Resolve<ISDKUIRootPageProvider>();
					return new Lazy<ISDKUIRootPageProvider>(() => provider);
				}).As<Lazy<ISDKUIRootPageProvider>>();
			builder.RegisterType<SDKUserInterfaceManager>().AsSelf().SingleInstance();
			// This is not a singleton, so each resolve reads WrappedPage at that moment and picks
			// up whatever page the provider currently wraps.
			builder.Register<CKNavigationPage>((context) => {
				var rootPageProvider = context.Resolve<ISDKUIRootPageProvider>();
				return rootPageProvider.WrappedPage;
			}).As<INavigationPage>();

		}
	}
}
