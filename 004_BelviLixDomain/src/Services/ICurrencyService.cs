/*
 * Gives the currency symbol and builds amount calculations for card and check charges, and one
 * class implements both calculation interfaces.
 */
namespace BelviLix.Domain.Services
{
    public interface ICurrencyService
    {
        string GetCurrencySymbol();

        ICreditCardTransactionAmountCalculation GetCCAmountCalculation(decimal chargeAmount);

        ICheckTransactionAmountCalculation GetCheckAmountCalculation(decimal checkAmount, decimal checkFees);
    }

    /// <summary>
    /// What a card or a check charge comes to.
    /// </summary>
    public interface ICreditCardTransactionAmountCalculation
    {
        decimal Amount { get; }
        decimal Total { get; }
    }

    public interface ICheckTransactionAmountCalculation
    {
        decimal Amount { get; }
        decimal Fees { get; }
        decimal Total { get; }
    }

    public class TransactionAmountCalculation : ICreditCardTransactionAmountCalculation, ICheckTransactionAmountCalculation
    {
        public decimal Amount { get; set; }
        public decimal Fees { get; set; }
        /// <summary>
        /// Computed on each read and never stored: an Amount of 10.00 with Fees of 0.50 gives
        /// 10.50. A card calculation hides Fees, yet Fees still counts in Total.
        /// </summary>
        public decimal Total => Amount + Fees;
    }
}
