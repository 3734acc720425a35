using Autofac;

namespace BelviLix
{
    /// <summary>
    /// Autofac module for the recurring schedule screens, scoped under the "recurring-schedule"
    /// tag.
    /// </summary>
    public class RecurringScheduleModule : BaseModule
    {
        public const string Tag = "recurring-schedule";
        public override string ScopeTag => Tag;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            Register(builder.RegisterType<RecurringSchedulesViewModel>());
            Register(builder.RegisterType<RecurringScheduleFilterViewModel>());
            Register(builder.RegisterType<RecurringScheduleCustomerDetailsViewModel>());
            Register(builder.RegisterType<RecurringScheduleCustomerNewTransactionViewModel>());
            Register(builder.RegisterType<RecurringScehduleCustomerAdvancedOptionsViewModel>());

            // The list and its filter page share the bubbles within one recurring-schedule scope.
            Register(builder.RegisterType<RecurringScheduleFilterBubblesViewModel>(),
                e => e.InstancePerMatchingLifetimeScope(ScopeTag));
        }
    }
}
