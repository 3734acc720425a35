using Autofac;

namespace BelviLix
{
    /// <summary>
    /// Autofac module for the customer screens, scoped under the "customers" tag.
    /// </summary>
    public class CustomersModule : BaseModule
    {
        public const string Tag = "customers";
        public override string ScopeTag => Tag;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            Register(builder.RegisterType<CustomersViewModel>());
            Register(builder.RegisterType<CustomerFilterViewModel>());
            Register(builder.RegisterType<CustomerDetailsViewModel>());
            Register(builder.RegisterType<CustomerNewTransactionViewModel>());
            Register(builder.RegisterType<CustomerAdvancedOptionViewModel>());

            // The list and its filter page share the bubbles within one customers scope.
            Register(builder.RegisterType<CustomerFilterBubblesViewModel>(),
                e => e.InstancePerMatchingLifetimeScope(ScopeTag));
        }
    }
}
