/*
 * Reacts to view model changes and to scrolling in the gross revenue dashboard section.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Interfaces;
using Xamarin.Essentials;
using System.ComponentModel;

namespace BelviLix
{
    public partial class DashboardGrossRevenueContentView : BindableContentView<DashboardGrossRevenueViewModel>
    {
        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a Scale change triggers a chart rebuild; other properties are ignored here.
            if (e.PropertyName == nameof(DashboardGrossRevenueViewModel.Scale))
            {
                CreateChart();
            }
        }

        private void CreateChart()
        {
        }

        private void CKScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // While busy, each scroll re-raises IsBusy so its bindings re-read it.
            if (ViewModel.IsBusy)
                OnPropertyChanged(nameof(ViewModel.IsBusy));
        }
    }
}
