/*
 * Forwards container setup to AppDependencies.InitializeDependencyInjectionContainer and runs the
 * caller's registrations inside the shared builder callback.
 */
using System;
using System.Runtime.CompilerServices;
using Autofac;
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK.Application
{
	public static class IOSAppDependencies
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeDependencyInjectionContainer(Func<IDeviceInfoProvider> deviceInfoProvider, Action<ContainerBuilder> externalRegistration)
		{
			AppDependencies.InitializeDependencyInjectionContainer(deviceInfoProvider, builder =>
			{
				// A null externalRegistration is accepted and adds no registrations.
				externalRegistration?.Invoke(builder);
			});
		}
	}
}
