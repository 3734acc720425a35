/*
 * Holds a card's holder name, number, CVV and expiry in an object that cannot change after
 * construction.
 */
using System.Diagnostics;
namespace BelviLix.Common;

public class CardInformation
{
    public string CardholderName { get; }
    public string CardNumber { get; }
    public string CVV { get; }
    public ExpirationDate ExpiryDate { get; }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string cardholderName;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string cardNumber;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string cvv;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ExpirationDate expiryDate;

    /// <summary>
    /// Each argument goes to both a readonly field and a get-only property with no checks, so nulls
    /// pass through; month and year are combined into one ExpirationDate.
    /// </summary>
    public CardInformation(string _cardholderName, string _cardNumber, string _cvv, int _expiryMonth, int _expiryYear)
    {
        CardholderName = cardholderName = _cardholderName;
        CardNumber = cardNumber = _cardNumber;
        CVV = cvv = _cvv;
        ExpiryDate = expiryDate = new ExpirationDate(_expiryMonth, _expiryYear);
    }
}
