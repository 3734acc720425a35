using System.Globalization;
using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// The card sale of a payment-engine terminal: the amount to charge and the terminal it goes to.
    /// </summary>
    public interface ICreditCardTransactionArgs : IPaymentEngineTransactionArgs
    {
        string TotalAmountText { get; }
        void SetTotalAmount(double amount);
        void RecalculateTotalValues();
    }

    public class CreditCardTransactionArgs : PaymentEngineTransactionArgs, ICreditCardTransactionArgs
    {
        double totalAmount;

        public string TotalAmountText => ChargeAmount.ToString("0.00", CultureInfo.InvariantCulture);

        public void SetTotalAmount(double amount) => totalAmount = amount;

        /// <summary>
        /// The amount charged is the total with the tax taken out.
        /// </summary>
        public void RecalculateTotalValues() => ChargeAmount = totalAmount - Tax;
    }

    /// <summary>
    /// New card transaction arguments for a place in the app where one starts.
    /// </summary>
    public static class TransactionArgumentsFactory
    {
        public static IBaseTransactionArgs Construct(AppFlow flow)
        {
            // the keyed form's follow-ups: a token or a check transaction
            if (flow == AppFlow.TokenTransaction)
                return new TokenTransactionArgs();
            if (flow == AppFlow.CheckTransaction)
                return new CheckTransactionArgs();
            return new CreditCardTransactionArgs();
        }
    }
}
