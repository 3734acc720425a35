using Autofac;

namespace BelviLix
{
    /// <summary>
    /// Autofac module of the payment-request screens, scoped under the "payment-request" tag.
    /// </summary>
    public class PaymentRequestModule : BaseModule
    {
        public const string Tag = "payment-request";

        public override string ScopeTag => Tag;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            Register(builder.RegisterType<PaymentRequestViewModel>(), e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            Register(builder.RegisterType<PaymentSiteEmailViewModel>());
            Register(builder.RegisterType<PaymentSiteTextViewModel>());
        }
    }
}
