/*
 * Saves a new payment method for a customer. It validates the fields and sets Loading while the
 * method is built and passed to OnCreateAsync. On success it closes the modal; on failure it shows
 * the result's error.
 */
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public partial class CreatePaymentMethodViewModel
    {
        /// <summary>
        /// customer.CustomerId is read for the base call before the body runs, so customer must not
        /// be null.
        /// </summary>
        public CreatePaymentMethodViewModel(ITransactionService transactionService, IPaymentMethodService paymentMethodService, Customer customer, bool isCreditCard)
            : base(transactionService, paymentMethodService, customer.CustomerId, isCreditCard)
        {
            this.customer = customer;
        }

        /// <summary>
        /// The new method is kept by the gateway, added to the customer, and the screen closes.
        /// </summary>
        protected override async Task HandleSavePaymentMethod()
        {
            if (!Validate())
                return;

            Loading = true;
            try
            {
                var paymentMethod = await NewPaymentMethodFromFields();
                // A null method ends the save quietly; the finally block still clears Loading.
                if (paymentMethod == null)
                    return;

                var result = await OnCreateAsync(paymentMethod);
                // Any failed result keeps the screen open with the fields as they are, and the
                // error is shown.
                if (result.IsSuccess)
                    await NavigationHelper.PopModal();
                else
                    await DisplayError(GetErrorMessage(result), "Ok");
            }
            finally
            {
                Loading = false;
            }
        }
    }
}
