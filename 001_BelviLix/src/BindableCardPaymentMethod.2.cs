/*
 * Card-specific half of a bindable payment method: write-only properties feed inherited fields,
 * InitNewOriginPaymentMethod creates a validated CardPaymentMethod, and SetOriginPaymentMethod
 * copies another card's identifying and display data into it.
 */
using Xamarin.Forms;
using System.ComponentModel.DataAnnotations;
using System;
using BelviLix.Domain;

namespace BelviLix
{
    public class BindableCardPaymentMethod : AbstractBindablePaymentMethod
    {
        /// <summary>
        /// These setters have no getter; each one only forwards its value to the inherited member,
        /// so bindings can write card data but not read it back here.
        /// </summary>
        public string MaskedCardNumber { set => MaskedNumber = value; }
        public string CardNumber { set => Number = value; }
        public CardType CardType { set => Type = value; }
        public DateTime ExpirationSelectedDate { set => SelectedExpirationDate = value; }

        protected override void InitNewOriginPaymentMethod()
        {
            // The new card gets four separate validators for type, nickname, month and year.
            OriginalPaymentMethod = new CardPaymentMethod(new CardTypeValidator(),
                                                          new CardNickNameValidator(),
                                                          new CardMonthValidator(),
                                                          new CardYearValidator());
        }

        /// <summary>
        /// Both OriginalPaymentMethod and the argument must be CardPaymentMethod instances, because
        /// the `as` casts give null otherwise and the card-only assignments then throw.
        /// </summary>
        public override void SetOriginPaymentMethod(PaymentMethod paymentMethod)
        {
            (OriginalPaymentMethod as CardPaymentMethod).MaskedCreditCard = (paymentMethod as CardPaymentMethod).MaskedCreditCard;
            OriginalPaymentMethod.Type = paymentMethod.Type;
            OriginalPaymentMethod.NickName = paymentMethod.NickName;
            (OriginalPaymentMethod as CardPaymentMethod).ExpDate = (paymentMethod as CardPaymentMethod).ExpDate;
            OriginalPaymentMethod.Id = paymentMethod.Id;
            OriginalPaymentMethod.OriginId = paymentMethod.OriginId;
        }
    }
}
