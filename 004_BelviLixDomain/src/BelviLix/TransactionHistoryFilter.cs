using System.Collections.Generic;
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// Transaction history filter.
    /// </summary>
    public class TransactionHistoryFilter : ITransactionHistoryFilter
    {
        /// <summary>
        /// Holds the last accepted value; rejected input never clears it.
        /// </summary>
        private string _cardNumber;

        /// <summary>
        /// Amount of the check transaction to match. Value is case sensitive.
        /// </summary>
        public double Amount { get; set; }

        /// <summary>
        /// Cardholder name as specified on the card. Value is case sensitive.
        /// </summary>
        public string CardholderName { get; set; }

        /// <summary>
        /// The first four digits of the card number.
        /// </summary>
        public string Cardnumber
        {
            get => _cardNumber;
            set
            {
                var checkValue = value;
                // Null or blank input is ignored rather than clearing the stored value.
                if (string.IsNullOrWhiteSpace(checkValue))
                {
                    return;
                }

                // Only exactly four characters that int.TryParse accepts are stored; "12345" or
                // "12a4" are silently dropped, keeping the previous value.
                if (int.TryParse(checkValue, out int _) && checkValue.Length == 4)
                {
                    _cardNumber = checkValue;
                }
            }
        }

        /// <summary>
        /// Transaction codes. More than one value can be passed, separated by commas.
        /// </summary>
        public IEnumerable<TransactionType> TransactionTypes { get; set; }

        /// <summary>
        /// Custom 01 value.
        /// </summary>
        public string Custom01 { get; set; }

        /// <summary>
        /// Transaction status.
        /// </summary>
        public TransactionHistoryStatus TransactionStatus { get; set; }

        /// <summary>
        /// Batch number
        /// </summary>
        public string Batch { get; set; }
    }
}
