using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    public abstract partial class AbstractCUPaymentMethodViewModel
    {
        protected Customer customer;

        protected bool RaiseAndUpdate<T>(ref T field, T value, [CallerMemberName] string propertyName = "") => SetProperty(ref field, value, propertyName);

        #region The customer's details on the method
        public string FirstName { get; set; }
        public string MiddleInitial { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string CompanyName { get; set; }
        public bool AccUpdaterEnabled { get; set; }
        #endregion

        /// <summary>
        /// Adds the method to the customer.
        /// </summary>
        public virtual Task<ServiceResult<CreatePaymentMethodResponse>> OnCreateAsync(PaymentMethod paymentMethod)
            => paymentMethodService.CreatePaymentMethod(paymentMethod, CustomerID, _isDefaultPaymentMethod);

        /// <summary>
        /// Sets each required field's error text: a new card's number; a new check's account name,
        /// routing and account numbers. True when none is missing.
        /// </summary>
        protected bool Validate()
        {
            CardNumberErrorText = IsCreditCard && IsNew && string.IsNullOrWhiteSpace(_cardNumber) ? "Enter the card number" : null;
            AccountNameErrorText = !IsCreditCard && IsNew && string.IsNullOrWhiteSpace(_accountName) ? "Enter the account name" : null;
            RoutingNumberErrorText = !IsCreditCard && IsNew && string.IsNullOrWhiteSpace(_routingNumber) ? "Enter the routing number" : null;
            AccountNumberErrorText = !IsCreditCard && IsNew && string.IsNullOrWhiteSpace(_accountNumber) ? "Enter the account number" : null;
            return new[] { _cardNumberErrorText, _accountNameErrorText, _routingNumberErrorText, _accountNumberErrorText }.All(string.IsNullOrEmpty);
        }

        /// <summary>
        /// The method's name, holder, address, default flag and (a card's) expiry as the fields hold them.
        /// </summary>
        protected PaymentMethod PaymentMethodFromFields() => new PaymentMethod
        {
            TokenType = IsCreditCard ? TokenType.CC : TokenType.Check,
            TokenAlias = string.IsNullOrWhiteSpace(_paymentName) ? null : _paymentName.Trim(),
            Name = string.IsNullOrWhiteSpace(_cardholderName) ? null : _cardholderName.Trim(),
            Street = string.IsNullOrWhiteSpace(_street) ? null : _street.Trim(),
            Zip = string.IsNullOrWhiteSpace(_zip) ? null : _zip.Trim(),
            Exp = IsCreditCard ? new ExpirationDate(_expirationSelectedDate).Value : null,
            CardType = CardType,
            Default = _isDefaultPaymentMethod,
            CustomerFirstName = FirstName,
            CustomerMiddleInitital = MiddleInitial,
            CustomerLastName = LastName,
            CustomerPhone = PhoneNumber,
            CustomerEmail = Email,
            CompanyName = CompanyName,
            AccUpdaterEnabled = AccUpdaterEnabled,
        };

        /// <summary>
        /// A new method from the fields: the gateway keeps the card or check and gives its token.
        /// Null (the error shown) when the gateway refuses it.
        /// </summary>
        protected async Task<PaymentMethod> NewPaymentMethodFromFields()
        {
            ServiceResult<Transaction> saved;
            if (IsCreditCard)
            {
                var args = transactionService.CardNumberTransactionArgs;
                args.CardNumber = _cardNumber;
                args.ExpirationDate = _expirationSelectedDate;
                args.ChargeAmount = 0;
                args.CardholderName = _cardholderName;
                saved = await Task.Run(() => transactionService.CreateSaveTransactionWithCardNumber(args));
            }
            else
            {
                var args = transactionService.CheckTransactionArgs;
                args.AccountName = _accountName;
                args.RoutingNumber = _routingNumber;
                args.AccountNumber = _accountNumber;
                args.AccountType = _selectedAccountType;
                saved = await Task.Run(() => transactionService.CreateSaveTransactionWithCheck(args));
            }

            if (!saved.IsSuccess)
            {
                await DisplayError(GetErrorMessage(saved), "Ok");
                return null;
            }

            var paymentMethod = PaymentMethodFromFields();
            paymentMethod.Token = saved.Data.Token;
            return paymentMethod;
        }
    }

    public static class AppSharedResources
    {
        public const string Localized_Payment_EdittingOrAdding_Page_CreditCard_Title = "Credit Card";
        public const string Localized_Payment_EdittingOrAdding_Page_Echeck_Title = "eCheck";
    }

    public static class EnumUtils
    {
        /// <summary>
        /// Each value with its description, for an options list.
        /// </summary>
        public static Dictionary<object, string> EnumToLocalDictionary(params Enum[] values) => values.ToDictionary(v => (object)v, v => v.GetDescription());

        public static string ToDescriptionString(Enum value) => value.GetDescription();
    }

    /// <summary>
    /// Views shown by NavigationHelper.GoToModal.
    /// </summary>
    public enum ViewName
    {
        SLOptionsView,
        RecurringScheduleView
    }

    public static partial class Constants
    {
        /// <summary>
        /// The navigation parameter that holds the view model of the view to show.
        /// </summary>
        public const string NAVIGATIONPARAMETERS_DATABINDING_CONTEXT_KEY = "DataBindingContext";
    }
}
