/*
 * Customer details screen for the recurring-schedule flow. It reuses the base customer details
 * view model and changes only the navigation bar: a red Done text pops the page, an add icon opens
 * a new-transaction page for this customer, and a trash icon shows a delete confirmation popup.
 */
using AutoMapper;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Domain.Models;
using System;
using Xamarin.Forms;
using Autofac.Core;

namespace BelviLix
{
    public class RecurringScheduleCustomerDetailsViewModel : CustomerDetailsViewModel
    {
        /// <summary>
        /// All arguments, including the initial section and the schedule to expand, are passed to
        /// the base unchanged.
        /// </summary>
        public RecurringScheduleCustomerDetailsViewModel(
            ICustomerService customerService, 
            IMapper mapper, 
            ISettingService settingService, 
            IPrincipalService principalService, 
            IPaymentMethodService paymentMethodService,
            ITransactionService transactionService,
            IRecurringSheduleService recurringSheduleService,
            Customer customer, 
            CustomerDetailsSections initSection = CustomerDetailsSections.GeneralInformation, 
            string expandedScheduleId = null) 
            : base(customerService, mapper, settingService, principalService, paymentMethodService, transactionService, recurringSheduleService, customer, initSection, expandedScheduleId)
        {
        }

        #region NavBar
        /// <summary>
        /// Each read of these handler properties builds a new EventHandler around the same method.
        /// </summary>
        public override EventHandler LeftTextClick => new EventHandler(BackClick_Handler);
        public override Color LeftTextColor => Colors.DefaultRed;
        public override string LeftText => "Done";

        public override string RightIcon => "add_20.png";
        public override EventHandler RightIconClick => new EventHandler(NavigateToCreateNewTransaction);

        public override string RightIcon_2 => "trash_20.png";
        public override EventHandler RightIconClick_2 => new EventHandler(DeleteCustomer_Handler);

        #endregion

        #region Commands delegates

        void BackClick_Handler(object sender, EventArgs e) => NavPage.PopProviderAsync();

        private async void NavigateToCreateNewTransaction(object sender, EventArgs e)
        {
            // The current Customer is passed as a DI parameter so the resolved view model is built
            // for this customer; the page is then resolved from that view model and pushed.
            this.ResolveViewModel<RecurringScheduleCustomerNewTransactionViewModel>(
                out var newTransactionViewModel,
                null,
                new Parameter[] { Customer.ToDIParameter() }
            );
            var page = this.PageResolver.Resolve<RecurringScheduleCustomerNewTransactionViewModel>(newTransactionViewModel);
            await NavPage.PushProviderAsync(page);
        }

        private async void DeleteCustomer_Handler(object sender, EventArgs e)
        {
            // With no customer loaded, the trash icon does nothing. Otherwise the popup's view
            // model gets the customer id and HandleAfterDeleteCustomer as the callback to run
            // after deletion, and the popup is pushed modally with animation.
            if (Customer != null)
            {
                var deleteCustomerPopup = new DeleteCustomerPopup(
                    DeleteCustomerViewModel.Create(
                        Customer.CustomerId,
                        new DeleteDelgate<Customer>(HandleAfterDeleteCustomer)
                    )
                );
                await NavPage.PushProviderModalAsync(deleteCustomerPopup, true);
            }
        }
        #endregion


    }
}
