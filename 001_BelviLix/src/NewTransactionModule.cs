/*
 * Registers the new-transaction view models so that, inside a lifetime scope tagged with Tag, each
 * of them resolves to one instance shared by every screen in that scope. The deep-link variants
 * get the same per-scope treatment as the regular screens. The transaction manager is the one
 * registration outside this rule: it is a single instance for the whole container.
 */
using Autofac;

namespace BelviLix
{
    /// <summary>
    /// Autofac module of the new-transaction screens, scoped under the "new-transaction" tag: the
    /// home screen and the form share one amount, one card reader state and one result popup.
    /// </summary>
    public class NewTransactionModule : BaseModule
    {
        /// <summary>
        /// A lifetime scope must carry this tag for the per-scope registrations below to resolve;
        /// Autofac throws when they are resolved from a scope without a tagged ancestor.
        /// </summary>
        public const string Tag = "new-transaction";

        public override string ScopeTag => Tag;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            Register(builder.RegisterType<HomeViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<SaleViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<AppPESwipeViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<ChargeAmountViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            // This registration is built by a lambda rather than by type, so its transaction
            // details, shipping, billing and custom fields children are created here. Shipping and
            // billing each resolve the lookup service from the resolving context. Because the
            // registration is per scope, these children are also made once per scope.
            Register(builder.Register(c => new AdvancedOptionsViewModel(new TransactionDetailsViewModel(),
                    new ShippingViewModel(c.Resolve<ILookupService>()),
                    new BillingViewModel(c.Resolve<ILookupService>()),
                    new CustomFieldsViewModel(), null, null, null)),
                e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<TransactionProcessedViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<SignatureViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<CardReadingViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<CameraCardCaptureViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<DBADropdownViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));

            // Deep-link screens are scoped the same way, so a deep-link flow shares its instances
            // only with screens resolved in the same tagged scope.
            Register(builder.RegisterType<DeepLinkNewTransactionViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<DeepLinkTransactionProcessedViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<DeepLinkChargeAmountViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<DeepLinkSignatureViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<DeepLinkAdvancedOptionsViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));

            // This is not per scope: one manager serves the whole container, so it outlives every
            // new-transaction scope and is shared across all of them.
            builder.RegisterType<NewTransactionManager>().As<INewTransactionManager>().SingleInstance();
        }
    }
}
