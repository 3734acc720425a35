using BelviLix.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [Metrics("RecurringSchedules")]
    public partial class RecurringSchedulesPage : BindableNavigablePage<RecurringSchedulesViewModel>
    {
        #region Method
        protected override void OnAppearing()
        {
            base.OnAppearing();
            RefreshTabbar();
        }
        void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            var scrollView = sender as ScrollView;
            // VerticalDelta is this scroll step's offset as a share of the content height, e.g.
            // 0.05 over 1000 gives 0.005 percent; any upward step is negative and also passes the
            // check.
            double percentage = (e.VerticalDelta / scrollView.ContentSize.Height) * 100;
            if (percentage < 0.01)
            {
                ViewModel.OnMovedToEndCommand?.Execute(null);
            }
        }

        void RefreshTabbar()
        {
            // Only a proxy whose root is the bottom tab controller is flagged; other controllers
            // leave the tab bar untouched.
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
