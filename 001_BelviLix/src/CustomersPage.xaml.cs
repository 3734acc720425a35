/*
 * Code-behind for the customers page. It binds the page to CustomersViewModel and asks the view
 * model for the next page when the list is scrolled to its last item. Each time the page appears,
 * it marks the Customers tab on the tab bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomersPage : BindableNavigablePage<CustomersViewModel>
    {
        public CustomersPage(CustomersViewModel vm) : base(vm)
        {
            InitializeComponent();

            collectionView.Scrolled += CollectionView_Scrolled;
        }

        private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            var last = e.LastVisibleItemIndex;
            // Despite its name, this is the index of the last item (Count − 1): ten rows give 9. A
            // null list gives null, which never equals the visible index. ExecuteLoadMoreCustomers
            // does its own checks, so repeated scroll events do not start overlapping loads.
            int? previousToLast = ViewModel.Customers?.Count - 1;
            if (last == previousToLast)
            {
                ViewModel.ExecuteLoadMoreCustomers();
            }
        }

        protected override void OnAppearing()
        {
            RefreshTabbar();
            base.OnAppearing();
        }

        private void RefreshTabbar()
        {
            // Does nothing when the content view or its tab bar is absent.
            var tabbar = this.bindableContentView?.GetTabBar();
            if(tabbar != null)
            {
                tabbar.SetPage(TabBarType.Customers);
            }
        }
    }
}
