using Autofac;
using System;
using System.Collections.Generic;

namespace BelviLix
{
    /// <summary>
    /// Registers the screen modules, and maps each view model type they register to the module's
    /// scope tag for ViewModelResolver.
    /// </summary>
    public static class DIModuleProvider
    {
        private static IReadOnlyList<BaseModule> CreateModules() => new List<BaseModule>
        {
            new LoginModule(),
            new DashboardModule(),
            new NewTransactionModule(),
            new PaymentRequestModule(),
            new TransactionHistoryModule(),
            new BatchModule(),
            new CustomersModule(),
            new RecurringScheduleModule(),
            new NewCustomerModule(),
            new SettingsModule(),
            new DeepLinkErrorModule(),
            new DeepLinkLogoModule(),
        };

        private static IReadOnlyList<BaseModule> modules;

        public static void RegisterModules(ContainerBuilder builder)
        {
            modules = CreateModules();
            foreach (var module in modules)
                builder.RegisterModule(module);
        }

        /// <summary>
        /// A module records its types while it loads, so this reads the modules of the built
        /// container; before one is built, a throwaway container loads them.
        /// </summary>
        public static Dictionary<Type, string> CreateRegistrar()
        {
            if (modules == null)
            {
                var builder = new ContainerBuilder();
                RegisterModules(builder);
                builder.Build().Dispose();
            }

            var registrar = new Dictionary<Type, string>();
            foreach (var module in modules)
                foreach (var type in module.SupportedTypes)
                    registrar[type] = module.ScopeTag;
            return registrar;
        }
    }
}
