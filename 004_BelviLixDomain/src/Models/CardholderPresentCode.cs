namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Whether the cardholder is at the point of sale when the card is entered.
    /// </summary>
    public enum CardholderPresentCode
    {
        NotPresent,
        Present
    }
}
