/*
 * Registers the dashboard view model and its four summary and chart view models with Autofac
 * through BaseModule's generic Register overload, after base.Load has run. It reports
 * ModuleScopes.Dashboard as the module's scope tag, while CustomersModule uses its own constant.
 * No registration here adds a lifetime option of its own.
 */
using Autofac;
using BelviLix.Mobile.Common.Modules;

namespace BelviLix
{
    /// <summary>
    /// Autofac module for the dashboard, scoped under the "dashboard" tag.
    /// </summary>
    public class DashboardModule : BaseModule
    {
        public override string ScopeTag => ModuleScopes.Dashboard;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            Register<DashboardViewModel>(builder.RegisterType<DashboardViewModel>());
            Register<DashboardGrossRevenueViewModel>(builder.RegisterType<DashboardGrossRevenueViewModel>());
            Register<DashboardTransactionAcivityViewModel>(builder.RegisterType<DashboardTransactionAcivityViewModel>());
            Register<DashboardSalesSummaryViewModel>(builder.RegisterType<DashboardSalesSummaryViewModel>());
            Register<DashboardCreditSummaryViewModel>(builder.RegisterType<DashboardCreditSummaryViewModel>());
        }
    }
}
