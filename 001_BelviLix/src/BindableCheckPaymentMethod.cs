/*
 * Exposes the check fields of a payment method as separate bindable string properties that map
 * one-to-one onto PaymentMethodDto. A blank origin method is created with the Check token type.
 * When a new origin method is assigned, the base class takes it first, and then every check
 * property raises PropertyChanged so bound controls re-read the new values.
 */
using BelviLix.Domain;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// This is payment method model but with serparated properties to easily bind on the UI
    /// </summary>
    public partial class BindableCheckPaymentMethod : AbstractBindablePaymentMethod
    {
        #region Check
        /// <summary>
        /// These properties read and write straight through to PaymentMethodDto, so
        /// bindings can both show values from and push values into the model.
        /// </summary>
        public string MaskedCardNumber
        {
            // The card-style masked value comes from the DTO's MaskedNumber field, not from a
            // check-specific one.
            get => PaymentMethodDto.MaskedNumber;
            set => PaymentMethodDto.MaskedNumber = value;
        }

        public string AccountName
        {
            get => PaymentMethodDto.AccountName;
            set => PaymentMethodDto.AccountName = value;
        }

        public string RoutingNumber
        {
            get => PaymentMethodDto.RoutingNumber;
            set => PaymentMethodDto.RoutingNumber = value;
        }

        public string MaskedRoutingNumber
        {
            get => PaymentMethodDto.MaskedRoutingNumber;
            set => PaymentMethodDto.MaskedRoutingNumber = value;
        }

        public string AccountNumber
        {
            get => PaymentMethodDto.AccountNumber;
            set => PaymentMethodDto.AccountNumber = value;
        }

        public string MaskedAccountNumber
        {
            get => PaymentMethodDto.MaskedAccountNumber;
            set => PaymentMethodDto.MaskedAccountNumber= value;
        }
        #endregion
        /// <summary>
        /// Gives a new, empty origin so the properties have something to read before any real
        /// payment method is set; its TokenType marks it as a check.
        /// </summary>
        protected override void InitNewOriginPaymentMethod()
        {
            originPaymentMethod = new PaymentMethod() { TokenType = TokenType.Check };
        }

        public override void SetOriginPaymentMethod(PaymentMethod paymentMethod)
        {
            base.SetOriginPaymentMethod(paymentMethod);

            #region Check
            // The setters above raise no change notification, so after the base call these calls
            // are what refreshes the bound views.
            OnPropertyChanged(nameof(MaskedCardNumber));
            OnPropertyChanged(nameof(AccountName));
            OnPropertyChanged(nameof(RoutingNumber));
            OnPropertyChanged(nameof(MaskedRoutingNumber));
            OnPropertyChanged(nameof(AccountNumber));
            OnPropertyChanged(nameof(MaskedAccountNumber));
            #endregion
        }
    }
}
