/*
 * Hosts the customer transaction history list, binding the view to the view model passed to its
 * constructor.
 */
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix {
    public partial class CustomerTransactionHistoryView: BindableContentView<CustomerTransactionHistoryViewModel> {
        
        public CustomerTransactionHistoryView(CustomerTransactionHistoryViewModel vm): 
                base(vm) {
            this.InitializeComponent();
        }
    }
}
