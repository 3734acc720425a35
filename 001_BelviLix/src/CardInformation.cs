/*
 * Card data produced by a scan, with every property read-only. The constructor stores the name,
 * number and CVV, and wraps the expiry month and year in an ExpirationDate. Avs is never assigned,
 * so it stays null.
 */
using BelviLix.Common;

namespace BelviLix
{
    public class CardInformation
    {
        public string CardholderName { get; }
        public string CardNumber { get; }
        public string CVV { get; }
     
        public ExpirationDate ExpiryDate { get; }

        /// <summary>
        /// The billing zip; a camera scan reads none.
        /// </summary>
        public string Avs { get; }

        public CardInformation(string _cardholderName, string _cardNumber, string _cvv, int _expiryMonth, int _expiryYear)
        {
            CardholderName = _cardholderName;
            CardNumber = _cardNumber;
            CVV = _cvv;
            // Month and year are passed on as given; any range checking happens inside
            // ExpirationDate, not here.
            ExpiryDate = new ExpirationDate(_expiryMonth, _expiryYear);
        }
    }
}
