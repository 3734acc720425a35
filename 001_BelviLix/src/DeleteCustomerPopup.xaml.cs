/*
 * Shows a popup that confirms and carries out the deletion of one customer. Create resolves the
 * customer service from the DI container. Running DeleteCustomerCommand sets DeletingCustomer and
 * calls the service off the UI thread. It then pops the modal, and either invokes the callback or
 * shows the service's error message. While DeletingCustomer is set, requests to close the popup
 * are ignored.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using BelviLix.Domain;
using BelviLix.Domain.Models;

namespace BelviLix
{
	public partial class DeleteCustomerPopup : BindablePopupPage<DeleteCustomerViewModel>
	{
		public DeleteCustomerPopup(DeleteCustomerViewModel vm) : base(vm)
        {
			InitializeComponent ();
		}
	}

    public class DeleteCustomerViewModel : PopupViewModel
    {
        DeleteDelgate<Customer> deleteDelgate;
        ICustomerService CustomerService { get; }

        string CustomerId { get; }
        bool ClosePage { get; }
        public static DeleteCustomerViewModel Create(string customerId, DeleteDelgate<Customer> deleteDelgate)
        {
            return new DeleteCustomerViewModel(DIContainer.Instance.Resolve<ICustomerService>(), customerId, deleteDelgate);
        }

        private DeleteCustomerViewModel(ICustomerService _customerService, string _customerId, DeleteDelgate<Customer> deleteDelgate)
        {
            CustomerId = _customerId;
            CustomerService = _customerService;
            this.deleteDelgate = deleteDelgate;
        }

        private bool _deletingCustomer;
        public bool DeletingCustomer
        {
            get => _deletingCustomer;

            set
            {
                SetProperty(ref _deletingCustomer, value);
            }
        }

        public Command _deleteCustomerCommand;
        public Command DeleteCustomerCommand =>
            _deleteCustomerCommand ?? (_deleteCustomerCommand = new Command(HandleDeleteCustomer));

        private async void HandleDeleteCustomer()
        {
            try
            {
                // Set before the call so HandleClosePopup refuses to close the popup while the
                // delete is still running.
                DeletingCustomer = true;

                var outcome = await Task.Run(async () =>
                {
                    return await CustomerService.DeleteCustomerAsync(CustomerId);
                });

                if (outcome.IsSuccess)
                {
                    await NavPage.PopProviderModalAsync();
                    // Runs only after the popup has been popped, and passes null rather than the
                    // deleted customer.
                    deleteDelgate?.Invoke(null);
                }
                else
                {
                    await NavPage.PopProviderModalAsync();
                    await DisplayError(outcome.ErrorMessage.Message, "Ok");
                }
            }
            catch (Exception exp)
            {
                // Exceptions are only logged; the user sees no error message for them.
                LogError(exp, "DeleteCustomerViewModel - HandleDeleteCustomer", 68);
            }
            finally
            {
                // Cleared in finally so that a thrown exception cannot leave the popup unable to
                // close.
                DeletingCustomer = false;
            }
        }

        public async override Task HandleClosePopup()
        {
            if (DeletingCustomer)
            {
                return;
            }
            await base.HandleClosePopup();
        }
    }
}
