/*
 * Registers the transaction history view models with Autofac, with "transaction-history" as this
 * module's scope tag. FilterBubblesViewModel is kept once per scope carrying that tag, so history
 * screens resolved in one scope share it. The side menu dropdown comes from _SideMenuDIResolver as
 * a single instance.
 */
using Autofac;
using BelviLix.Mobile.Common.Modules;

namespace BelviLix
{
    public class TransactionHistoryModule : BaseModule
    {
        public const string Tag = "transaction-history";
        public override string ScopeTag => Tag;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            Register<TransactionHistoryViewModel>(builder.RegisterType<TransactionHistoryViewModel>());
            Register<HistoryDetailsViewModel>(builder.RegisterType<HistoryDetailsViewModel>());
            Register<HistoryFiltersViewModel>(builder.RegisterType<HistoryFiltersViewModel>());
            Register<AdjustViewModel>(builder.RegisterType<AdjustViewModel>());

            
            // Needs an enclosing lifetime scope tagged with ScopeTag when resolved.
            Register<FilterBubblesViewModel>(builder.RegisterType<FilterBubblesViewModel>(),
                e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            
            
            //side menu
            Register<SideMenuDBADropdownViewModel>(builder.Register(e => _SideMenuDIResolver.GetSideMenuDBADropdownViewModel),
                e => e.As<SideMenuDBADropdownViewModel>()
                    .SingleInstance());
        }
    }
}
