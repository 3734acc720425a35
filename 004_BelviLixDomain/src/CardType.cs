/*
 * Card brands with fixed numeric codes; Unknown is zero, so an unset CardType defaults to it.
 */
namespace BelviLix.Domain
{
    public enum CardType
    {
        Unknown         = 0,
        Amex            = 1,
        JCB             = 2,
        Visa            = 3,
        Mastercard      = 4,
        Discover        = 5,
        Diners          = 6,
        EBT             = 7
    }

}
