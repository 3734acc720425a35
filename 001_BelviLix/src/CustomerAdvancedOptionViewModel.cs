/*
 * Advanced options view model for a customer transaction: it passes the four section view models
 * to the base, null for the other three arguments, and sets IsCustomerTransaction.
 */
using System.ComponentModel.Design;
using BelviLix.Domain;
using Xamarin.Forms;

namespace BelviLix
{
    public class CustomerAdvancedOptionViewModel : AdvancedOptionsViewModel
    {
        public CustomerAdvancedOptionViewModel(TransactionDetailsViewModel transDetails, ShippingViewModel shipping, BillingViewModel billing, CustomFieldsViewModel customFields) :
         base(transDetails, shipping, billing, customFields, null, null, null)
        {
            IsCustomerTransaction = true;
        }
    }
}
