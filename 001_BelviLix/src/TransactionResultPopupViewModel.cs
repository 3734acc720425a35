/*
 * Backs the popup shown after a transaction for a customer. Both closing paths close the popup,
 * then pop the page beneath it with a payload that asks the previous page to load the customer.
 * Only the view-transaction command also asks it to show transaction history.
 */
using Autofac;
using BelviLix.Data;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class TransactionResultPopupViewModel : PopupViewModel
    {
        #region Init

        private Customer customer;

        public TransactionResultPopupViewModel(Customer customer)
        {
            ViewTransactionCommand = new Command(() => HandleClosePopup(true));
            this.customer = customer;
        }

        #endregion

        #region API

        private async void HandleClosePopup(bool viewTransaction)
        {
            // The modal popup is removed before the page pop, so the payload goes to the page
            // below the popup's host page.
            await NavPage.PopProviderModalAsync();
            var payloadForPreviuosPage = new StateAftreCreatedCustomerNewTransaction();
            payloadForPreviuosPage.ShouldLoadCustomer = true;
            payloadForPreviuosPage.Customer = customer;

            if (viewTransaction)
            {
                payloadForPreviuosPage.ShouldShowTransactionHistory = true;
            }
            await NavPage.PopProviderAsync(payloadForPreviuosPage);
        }

        /// <summary>
        /// The general close path passes false, so the history flag stays at its default.
        /// </summary>
        public override async Task HandleClosePopup()
        {
            HandleClosePopup(false);
        }

        #endregion

        #region Bindings

        public Command ViewTransactionCommand { get; }

        #endregion
    }
}
