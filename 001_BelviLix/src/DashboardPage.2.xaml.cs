/*
 * Drives the dashboard page's data loading and which content it shows, based on permissions
 * resolved from the container. On appearing it reloads data unless the last fetch was today,
 * subscribes to updates of the last fetch date until the page disappears, and then picks the
 * initial view.
 */
using Autofac;
using System.Reactive.Linq;
using Xamarin.Forms.Xaml;
using BelviLix.Interfaces;
using BelviLix.Domain;
using Xamarin.Essentials;

namespace BelviLix
{
    public class DashboardPage : BindableNavigablePage<DashboardViewModel>
    {
        void SetInitialContent()
        {
            var permissionsComponent = DiService.Container.Resolve<IPermissionsComponent>();
            // Both branches toggle only when SalesSummary is off and CreditSummary is on.
            // TransactionActivity doesn't change the outcome, which is the credit and transaction
            // activity view.
            if (!permissionsComponent.SalesSummary && !permissionsComponent.TransactionActivity && permissionsComponent.CreditSummary)
            {
                ToggleContent();
            }
            else if (!permissionsComponent.SalesSummary && permissionsComponent.TransactionActivity && permissionsComponent.CreditSummary)
            {
                ToggleContent();
            }
        }

        protected override void OnAppearing()
        {
            if (ViewModel.LastFetchingDataDate == null || ViewModel.LastFetchingDataDate.Value.Date != System.DateTime.Now.Date)
            {
                ViewModel.LoadDataCommand.Execute(null);
            }

            ViewModel.SubscribeToUpdateLastFetchingDataDate();

            SetInitialContent();
        }

        protected override void OnDisappearing()
        {
            // Pairs with the subscription made in OnAppearing.
            ViewModel.UnsubscribeToUpdateLastFetchingDataDate();
        }

        void ToggleContent()
        {
            var permissionsComponent = DiService.Container.Resolve<IPermissionsComponent>();
            if (permissionsComponent.SalesSummary)
            {
                ViewModel.ShowSalesSummaryViewCommand.Execute(null);
            }
            else if (!permissionsComponent.SalesSummary && (permissionsComponent.TransactionActivity || permissionsComponent.CreditSummary))
            {
                ViewModel.ShowCreditAndTransactionActivityViewCommand.Execute(null);
            }
        }
    }
}
