/*
 * Shows the recurring schedules list and runs the view model's end-of-list command when scrolling
 * reaches the last item. Each time the page appears, it sets LocationChanged on the bottom tab bar
 * root controller, but only when the view model's controller is a proxy over that tab bar.
 */
using System.Linq;
using BelviLix.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [Metrics("RecurringSchedules")]
    public partial class RecurringSchedulesPage : BindableNavigablePage<RecurringSchedulesViewModel>
    {
        #region Method
        /// <summary>
        /// Base appearance logic runs first, then the tab bar flag is set.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            RefreshTabbar();
        }
        void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            // With 20 items, the count minus one is 19, so the command runs when index 19 shows
            // and again on every later scroll event there. An empty source gives -1, so any scroll
            // runs it. The count enumerates the whole source on each event.
            var itemsView = sender as ItemsView;
            // LastVisibleItemIndex is the index of the last item shown; the command runs once the
            // final item of the source comes into view.
            if (itemsView?.ItemsSource != null && e.LastVisibleItemIndex >= itemsView.ItemsSource.Cast<object>().Count() - 1)
            {
                ViewModel.OnMovedToEndCommand?.Execute(null);
            }
        }

        void RefreshTabbar()
        {
            // If the controller is not a ControllerProxy, or its root is some other type, nothing
            // is flagged.
            if (ViewModel.Controller is ControllerProxy proxy && proxy.RootController is BottomTabbedRootController tabbarController)
            {
                tabbarController.LocationChanged = true;
            }
        }
        #endregion
        #region Constructor
        public RecurringSchedulesPage()
        {
            InitializeComponent();
        }
        #endregion
    }
}
