using Autofac;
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
