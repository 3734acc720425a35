/*
 * Keeps the customers page's toolbar and scroll state in step with its view model. Scrolling flags
 * whether the last item is visible, and each time the page appears the first toolbar slot is
 * swapped to match the current customer view mode.
 */
using BelviLix.Domain;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [Metrics(eventCategory: "Customers")]
    public partial class CustomersPage : BindableNavigablePage<CustomersViewModel>
    {
        private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            // True only when the last visible index is the final item; for example, with 20 items
            // the index must be 19.
            ViewModel.IsScrollEnded = e.LastVisibleItemIndex == ViewModel.Items.Count - 1;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            RefreshTabbar();
        }

        private void RefreshTabbar()
        {

            // Nothing changes when the toolbar already matches the mode.
            if (ViewModel.IsPartialCustomersView && ToolbarItems.Contains(ViewModel.ChangeCustomerViewCommand as ToolbarItem))
                return;
            if (!ViewModel.IsPartialCustomersView && !ToolbarItems.Contains(ViewModel.ChangeCustomerViewCommand as ToolbarItem))
                return;



            if (ViewModel.IsPartialCustomersView)
            {
                if (ToolbarItems.Count > 1)
                    ToolbarItems.RemoveAt(0);

                ToolbarItems.Insert(0, (ToolbarItem)ViewModel.ChangeCustomerViewCommand);
            }
            else
            {
                if (ToolbarItems.Count > 0)
                    ToolbarItems.RemoveAt(0);

                ToolbarItems.Insert(0, (ToolbarItem)ViewModel.ShowPartialCustomerViewCommand);
            }
        }
    }
}
