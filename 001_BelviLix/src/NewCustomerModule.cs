using Autofac;

namespace BelviLix
{
    /// <summary>
    /// Autofac module for the new customer screen, in its customer or recurring schedule form. It
    /// has a scope of its own, because the red button starts it from the customers and the
    /// recurring schedules scopes.
    /// </summary>
    public class NewCustomerModule : BaseModule
    {
        public const string Tag = "new-customer";
        public override string ScopeTag => Tag;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            Register(builder.RegisterType<NewCustomerViewModel>());
            Register(builder.RegisterType<NewReccuringScheduleViewModel>());
        }
    }
}
