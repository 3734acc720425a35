/*
 * Builds and holds one process-wide Autofac container, which the rest of the app uses to resolve
 * its services. A static Initialize puts the registrations together in Builder and can let the
 * caller add or override them. It then stores the built container in a shared static field. The
 * lazily created Instance wrapper forwards Resolve, TryResolve and BeginLifetimeScope to that
 * field. Initialize must run before any forwarding call, and Dispose releases the container so
 * that a later Initialize can build a new one.
 */
using System;
using Autofac;
using Autofac.Core;
using AutoMapper;
using BelviLix.Core;
using BelviLix.Data;
using BelviLix.Common;
using BelviLix.Domain.Factory;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Amazon;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Mapping;
using BelviLix.Mobile.Data.Storage;
using Xamarin.Essentials;
using Xamarin.Forms;
using BelviLix.Domain;
using BelviLix.Domain.Mappings;
using BelviLix.Core.DependencyService;
namespace BelviLix
{
    public class DIContainer
    {
        /// <summary>
        /// Shared by every wrapper object. It is null before Initialize and after Dispose, and then
        /// every forwarding method below throws NullReferenceException.
        /// </summary>
        private static IContainer _instance;
        private static DIContainer _diContainerInstance;

        /// <summary>
        /// The wrapper holds no state of its own, so it can exist before the container is built;
        /// only calls made through it need Initialize to have run.
        /// </summary>
        public static DIContainer Instance
        {
            get
            {
                if (_diContainerInstance == null)
                    _diContainerInstance = new DIContainer();

                return _diContainerInstance;
            }
        }

        public static void Initialize()
        {
            var builder = Builder();
            _instance = builder.Build();
        }

        /// <summary>
        /// Setting the field to null makes a second Dispose do nothing and lets Initialize build a
        /// fresh container afterwards.
        /// </summary>
        public static void Dispose()
        {
            if (_instance != null)
            {
                System.Console.WriteLine("SDK: DIContainer - Dispose");
                _instance.Dispose();
                _instance = null;
            }
        }

        /// <summary>
        /// The callback runs after all built-in registrations. Under Autofac's
        /// last-registration-wins rule, anything it registers for an existing service becomes the
        /// default; for example, a test double for IHttpService replaces HttpService.
        /// </summary>
        public static void Initialize(Action<ContainerBuilder> externalRegistration)
        {
            var builder = Builder();
            externalRegistration(builder);
            _instance = builder.Build();
        }

        /// <summary>
        /// The parameters let callers supply constructor arguments that are not in the container,
        /// such as ones built with ToDIParameter.
        /// </summary>
        public T Resolve<T>(params Autofac.Core.Parameter[] ps)
        {
            return _instance.Resolve<T>(ps);
        }

        /// <summary>
        /// The caller owns the returned scope. Disposing it releases the components it created,
        /// while SingleInstance services stay with the root container.
        /// </summary>
        public ILifetimeScope BeginLifetimeScope(string tag)
        {
            return _instance.BeginLifetimeScope(tag);
        }

        /// <summary>
        /// The callback adds registrations that are visible only inside this child scope and leaves
        /// the root container unchanged.
        /// </summary>
        public ILifetimeScope BeginLifetimeScope(string tag, Action<ContainerBuilder> builder)
        {
            return _instance.BeginLifetimeScope(tag, builder);
        }

        /// <summary>
        /// When T is not registered, this returns false and sets instance to null instead of
        /// throwing.
        /// </summary>
        public bool TryResolve<T>(out T instance) where T : class
        {
            return _instance.TryResolve<T>(out instance);
        }

        private static ContainerBuilder Builder()
        {
            var builder = new ContainerBuilder();
            // This registration is not SingleInstance, so each resolve calls the Xamarin.Forms
            // DependencyService again to reach the platform implementation.
            builder.Register<IDeviceInfoProvider>((context) => DependencyService.Get<IDeviceInfoProvider>());

            // Each SingleInstance registration yields one object per container, created on first
            // resolve and disposed with the container.
            builder.RegisterType<TransactionService>().As<ITransactionService>().SingleInstance();
            builder.RegisterType<CustomerService>().As<ICustomerService>().SingleInstance();
            builder.RegisterType<UserService>().As<IUserService>().SingleInstance();
            builder.RegisterType<LookupService>().As<ILookupService>().SingleInstance();
            builder.RegisterType<StorageService>().As<IStorageService>().SingleInstance();
            builder.RegisterType<FirmwareConfig>().As<IFirmwareConfig>().SingleInstance();
            builder.RegisterType<PrincipalService>().As<IPrincipalService>().SingleInstance();
            builder.RegisterType<AmazonCognitoTokenProvider>().As<IAmazonCognitoTokenProvider>().SingleInstance();
            builder.RegisterType<HttpService>().As<IHttpService>().SingleInstance();
            builder.RegisterType<PlainTextHttpService>().As<IPlainTextHttpService>().SingleInstance();
            builder.RegisterType<AuthenticationService>().As<IAuthenticationService>().SingleInstance();
            builder.RegisterType<ToastProvider>().As<IToastProvider>().SingleInstance();
            builder.RegisterType<TabBarViewModel>().SingleInstance();
            builder.RegisterType<PaymentMethodService>().As<IPaymentMethodService>().SingleInstance();
            builder.RegisterType<RecurringScheduleService>().As<IRecurringSheduleService>().SingleInstance();
            builder.RegisterType<BatchService>().As<IBatchService>().SingleInstance();
            builder.RegisterType<GalnelorService>().As<IGalnelorService>().SingleInstance();
            builder.RegisterType<TimezoneService>().As<ITimezoneService>().SingleInstance();
            builder.RegisterType<RecentSearchService>().As<IRecentSearchService>().SingleInstance();
            builder.RegisterType<FeedbackService>().As<IFeedbackService>().SingleInstance();
            builder.RegisterType<PaymentRequestService>().As<IPaymentRequestService>().SingleInstance();
            // One SettingService object serves both interfaces, so state set through one interface
            // is seen through the other.
            builder.RegisterType<SettingService>().As<ISettingService>().As<ISettingLoaderService>().SingleInstance();
            builder.RegisterType<TimezoneLocalizationService>().As<ITimezoneLocalizationService>().SingleInstance();
            builder.RegisterType<OptionsFactory>().As<IOptionsFactory>().SingleInstance();
            builder.RegisterType<SendEmailService>().As<ISendEmailService>().SingleInstance();
            builder.RegisterType<SendSMSService>().As<ISendSMSService>().SingleInstance();
            builder.RegisterType<Rapid7LoggerService>().As<IHttpLoggerService>().SingleInstance();
            builder.RegisterType<Rapid7AddingToTemporaryStorageService>().As<IRapid7AddingToTemporaryStorageService>().SingleInstance();
            builder.RegisterType<UserPermissionService>().As<IUserPermissionService>().SingleInstance();
            builder.RegisterType<FirstScreenService>().As<IFirstPageService>().SingleInstance();
            builder.RegisterType<NotificationService>().As<INotificationService>().SingleInstance();
            builder.RegisterType<MerchantService>().As<IMerchantService>().SingleInstance();
            builder.RegisterType<KeySettingService>().As<IKeySettingService>().SingleInstance();
            builder.RegisterType<CanadianLocalizationService>().As<ICanadianLocalizationService>().SingleInstance();
            builder.RegisterType<DefaultNewTransactionScreenService>().As<IDefaultNewTransactionScreenService>().SingleInstance();
            builder.RegisterType<CurrencyService>().As<ICurrencyService>().SingleInstance();
            builder.RegisterType<InternetConnectivityService>().As<IInternetConnectivityService>().SingleInstance();
            builder.RegisterType<NoInternetConnectionViewModel>().SingleInstance();
            builder.RegisterType<BiometricService>().As<IBiometricService>().SingleInstance();
            builder.RegisterType<ApplicationGatewayMetadataService>().As<IGatewayMetadataService>().SingleInstance();
            builder.RegisterType<ApplicationPaymentEngine>().As<IPaymentEngine>().SingleInstance();

            // Registrations made after this call win over any it makes for the same service, and
            // earlier ones lose to it.
            DIModuleProvider.RegisterModules(builder);

            // One BackButtonSubscriber object backs both the subscriber and the provider
            // interface.
            builder.RegisterType<BackButtonSubscriber>().As<IBackButtonEventSubscriber>().As<IBackButtonEventProvider>().SingleInstance();
            builder.RegisterType<ViewModelResolver>().AsSelf()
                   .SingleInstance();
            // Forwarding to the AsSelf registration makes IViewModelResolver and ViewModelResolver
            // the same singleton rather than two separate objects.
            builder.Register(c => c.Resolve<ViewModelResolver>()).As<IViewModelResolver>();
            // This registration has no SingleInstance, so each IEntryScreenResolver resolve builds
            // a new PageResolver, separate from the IPageResolver singleton below.
            builder
                .RegisterType<PageResolver>().As<IEntryScreenResolver>();
            builder
                .RegisterType<PageResolver>().As<IPageResolver>().SingleInstance();
            builder
                .RegisterType<CKPopup>().As<IErrorPopup>().SingleInstance();
            builder.RegisterType<NavigationFactory>().As<INavigationFactory>().SingleInstance();

            // The module's registrations are applied after all those above, so they win for any
            // service that is registered in both.
            builder.RegisterModule(new ProductDependencyInjectionModule());

            // AddMaps scans the assemblies that contain these four profile types for mapping
            // profiles. The configuration is built once and then shared.
            builder.Register(c => new MapperConfiguration(cfg =>
            {
                cfg.AddMaps(typeof(TransactionProfile),
                            typeof(DtoProfile),
                            typeof(CustomerProfile),
                            typeof(PaymentMethodProfile));
            })).SingleInstance().AsSelf();

            // The root container and each lifetime scope get their own IMapper, created from the
            // single shared configuration.
            builder.Register(c => c.Resolve<MapperConfiguration>().CreateMapper())
                .As<IMapper>()
                .InstancePerLifetimeScope();

            return builder;
        }
    }

    public static class DIContainerExtensions
    {
        /// <summary>
        /// TypedParameter matches only constructor parameters whose type equals the runtime type
        /// exactly. For example, a HttpService object fills a HttpService parameter but not an
        /// IHttpService one. A null obj throws from GetType.
        /// </summary>
        public static Parameter ToDIParameter(this object obj)
        {
            Guard.ThrowInNonRelease<ArgumentException>(obj.GetType().IsInterface, "Expecting a non-interface object type");
            return new TypedParameter(obj.GetType(), obj);
        }
    }
}
