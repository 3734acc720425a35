/*
 * Token kinds: card is zero and so the default; check is one.
 */
namespace BelviLix.Domain
{
    public enum TokenType
    {
        CC              = 0,
        Check           = 1
    }

}
