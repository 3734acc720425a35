using BelviLix.Domain;
using BelviLix.Domain.Args;
using System;

namespace BelviLix
{
    public interface IChargeAmountViewModel : ITransactionArgsProvider, IFormCleaner
    {
        /// <summary>
        /// Raised with the sender and the new amount each time AmountNumeric changes.
        /// </summary>
        Action<object, double> AmountNumericChanged { get; set; }
        void ShowTotalCheck();
        /// <summary>
        /// Shows the total for card payments, while ShowTotalCheck does the same for checks.
        /// </summary>
        void ShowTotalCreditCard();
        double AmountNumeric { get; set; }

        /// <summary>
        /// The amount as a number and as its text, and the amount cleared.
        /// </summary>
        double ChargeAmount => AmountNumeric;
        string ChargeAmountValue => AmountNumeric.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        void Clean() => CleanForm();
    }
}
