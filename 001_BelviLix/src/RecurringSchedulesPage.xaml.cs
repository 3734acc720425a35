/*
 * Lists recurring schedules, asks the view model for more whenever scrolling reveals the last
 * loaded item, and marks the tab bar's More entry as current when a tab bar is found.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecurringSchedulesPage : BindableNavigablePage<RecurringSchedulesViewModel>
    {
        //----------------------------------------------------------------------------------------------------
        #region Constructor...
        public RecurringSchedulesPage(RecurringSchedulesViewModel vm) : base(vm)
        {
            RefreshTabbar();

            InitializeComponent();

            collectionView.Scrolled += CollectionView_Scrolled;
        }

        private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            // With 20 schedules the target index is 19, so seeing item 19 requests more; a null
            // Schedules gives a null target, so the comparison fails and nothing loads.
            int lastIndex = e.LastVisibleItemIndex;
            var lastGivenIndex = ViewModel.Schedules?.Count - 1;

            if (lastIndex == lastGivenIndex)
            {
                ViewModel.ExecuteLoadMoreRecurringSchedules();
            }
        }
        #endregion
        #region RefreshTabbar
        private void RefreshTabbar()
        {
            TabBar tabBar = bindableContentView?.GetTabBar();
            if (tabBar != null)
            {
                tabBar.SetPage(TabBarType.More);
            }
        }
        #endregion
    }
}
