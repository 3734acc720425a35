/*
 * Hosts the customer filter screen, handing the view model to the base page.
 */
using BelviLix.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CustomerFilterPage : BindableNavigablePage<CustomerFilterViewModel>
    {
        public CustomerFilterPage(CustomerFilterViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
