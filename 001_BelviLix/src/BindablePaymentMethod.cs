/*
 * Wraps one customer payment method for a list row, copying its card type, masked number and
 * expiration at construction and marking whether it is the customer's default. Tapping the row
 * builds an edit view model from the same services, customer, payment method and permissions,
 * waits for its data to load, then navigates to it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Microsoft.Maui.Controls;

namespace BelviLix
{
    public class BindablePaymentMethod : BaseViewModel
    {
        private readonly Customer customer;
        private CustomerDetailsPermissionElements customerDetailsPermission;

        private ITransactionService transactionService;
        private IPaymentMethodService paymentMethodService;

        public PaymentMethod OriginPaymentMethod { get; private set; }

        public CardType CardType { get; }
        public string MaskedNumber { get; }
        public string ExpDate { get; }

        public BindablePaymentMethod(
            ITransactionService transactionService,
            IPaymentMethodService paymentMethodService,
            Customer customer, PaymentMethod paymentMethod, CustomerDetailsPermissionElements customerDetailsPermission)
        {
            this.transactionService = transactionService;
            this.paymentMethodService = paymentMethodService;
            this.customer = customer;
            this.OriginPaymentMethod = paymentMethod;
            this.customerDetailsPermission = customerDetailsPermission;
            CardType = paymentMethod.CardType;

            MaskedNumber = paymentMethod.CardNumberMask;
            ExpDate = paymentMethod.Expiration;
            // Computed once from the ids at construction, so the flag does not change if the
            // customer's default is changed later.
            IsDefaultPaymentMethod = paymentMethod.PaymentMethodId == customer.DefaultPaymentMethodId;
        }

        public bool IsDefaultPaymentMethod { get; }

        private Command _clickItemCommand;
        /// <summary>
        /// Created on first access and then reused, so every binding shares one command instance.
        /// </summary>
        public Command ClickItemCommand => _clickItemCommand ??= new Command(async () =>
        {
            await OnClickItemCommandAsync();
        });

        async Task OnClickItemCommandAsync()
        {
            var page = new EditPaymentMethodViewModel(
                this.transactionService, 
                this.paymentMethodService, 
                this.customer, this.OriginPaymentMethod, this.customerDetailsPermission);
            // Loading finishes before the push; if it throws, no navigation happens.
            await page.LoadDataAsync();

            await Navigation.PushAsync(page);
        }
    }
}
