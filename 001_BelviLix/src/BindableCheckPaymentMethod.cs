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
        /// These setters write straight through to PaymentMethodDto and have no getters, so
        /// bindings can only push values into the model.
        /// </summary>
        public string MaskedCardNumber
        {
            set => PaymentMethodDto.MaskedNumber = value;
        }

        public string AccountName
        {
            set => PaymentMethodDto.AccountName = value;
        }

        public string RoutingNumber
        {
            set => PaymentMethodDto.RoutingNumber = value;
        }

        public string MaskedRoutingNumber
        {
            set => PaymentMethodDto.MaskedRoutingNumber = value;
        }

        public string AccountNumber
        {
            set => PaymentMethodDto.AccountNumber = value;
        }

        public string MaskedAccountNumber
        {
            set => PaymentMethodDto.MaskedAccountNumber= value;
        }
        #endregion
        /// <summary>
        /// A blank check method is created as ECheck so that a new entry is typed as a check before
        /// any field is filled in.
        /// </summary>
        protected override void InitNewOriginPaymentMethod()
        {
            originPaymentMethod = new PaymentMethod() { TokenType = TokenType.Check };
        }

        public override void SetOriginPaymentMethod(PaymentMethod paymentMethod)
        {
            base.SetOriginPaymentMethod(paymentMethod);

            #region Check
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
